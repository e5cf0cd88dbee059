/*
 * Keeps one player's score record in the Parse cloud class "Match3", found by the object id saved
 * under the PlayerPrefs entry "key". At start, connect tries get_score up to three times. If no
 * lookup succeeds it sets first_save, so OnGUI shows a name field; add_new_user then creates a
 * fresh row and save_id polls for its id. FixedUpdate runs the remaining work from flags that
 * other code sets: press_button_1 creates a user, sent_info uploads better scores through sent_go,
 * and moving to x == 15 shows the top five. Parse callbacks fill fields such as connected, the
 * scores and str1..str5, which FixedUpdate and OnGUI read later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Parse;
using Facebook.MiniJSON;



public class connection_Prase : MonoBehaviour
{
	public float score_for_sent;									// Сюда сохраняем результат игрока перед отправкой на сервер

	/// <summary>
	/// Sum of the six level scores, computed in sent_go and uploaded as "scores".
	/// </summary>
	public float score_for_sent_all;

	/// <summary>
	/// Per-level scores. get_score loads them from the cloud, and sent_go uploads each one as
	/// "scores1".."scores6".
	/// </summary>
	public float score_for_sent1;
	public float score_for_sent2;
	public float score_for_sent3;
	public float score_for_sent4;
	public float score_for_sent5;
	public float score_for_sent6;

	/// <summary>
	/// Highest total known to be on the server; sent_go writes "scores" only when the new total
	/// exceeds it.
	/// </summary>
	public float score_for_sent_old_all;

	/// <summary>
	/// Last known cloud values per level, seeded by get_score, so only improvements are uploaded;
	/// for example, old 40 against new 35 leaves "scores1" untouched.
	/// </summary>
	public float score_for_sent_old_1;
	public float score_for_sent_old_2;
	public float score_for_sent_old_3;
	public float score_for_sent_old_4;
	public float score_for_sent_old_5;
	public float score_for_sent_old_6;




	public bool sent_info;											// Отправить результат игрока на сервер
	/// <summary>
	/// While true, OnGUI shows the name text field for a new player.
	/// </summary>
	public bool first_save;
	public ParseObject gameScore;                           
	public ParseObject test;
	
	/// <summary>
	/// Set once save_id has captured the new row's id, which stops further polling.
	/// </summary>
	bool id_good;
	
	public ray Ray;
	public int zz;
	public connection_all Connection_all;


	public string user_name;
	public string user_pass;
	/// <summary>
	/// Object id of this player's Match3 row; empty when nothing has been saved yet.
	/// </summary>
	private string key;
	public bool add_user_now; 

	public string player_name;
	
	public GameObject loading;
	public GameObject user_new;
	
	/// <summary>
	/// One-shot requests set from outside; FixedUpdate clears each one after handling it so the
	/// action runs once.
	/// </summary>
	public  bool press_button_1;
	public  bool press_button_2;
	public string name_edit;
	
	public bool connected;
	
	
	
	public GUIText t1;
	public GUIText t2;
	public GUIText t3;
	public GUIText t4;
	public GUIText t5;

	/// <summary>
	/// Leaderboard lines built by get_score and copied into t1..t5 when the board is shown.
	/// </summary>
	public string str1;
	public string str2;
	public string str3;
	public string str4;
	public string str5;
	
	
	int k = 0;
	/// <summary>
	/// True while the board is displayed, so the fetch starts once per visit instead of on every
	/// physics step.
	/// </summary>
	bool up_scores;

	/// <summary>
	/// z1 holds the total "scores" value, not "scores1", and it is the number shown on the board.
	/// </summary>
	public int z1;
	public int z2;
	public int z3;
	public int z4;
	public int z5;
	public int z6;

	void Start ()
	{

		str1 = "Loading";
		loading = GameObject.Find("loading");
		user_new = GameObject.Find("user_new");
		name_edit = "";
		player_name = "";

		
		key = PlayerPrefs.GetString("key");
		Debug.Log("key in start(); = " + key);

		
		Ray = GetComponent<ray>();
		Connection_all = GetComponent<connection_all>();
		
		
		
		
		StartCoroutine(connect());

	}

	
	/// <summary>
	/// Wipes every saved preference, including the stored key, so the next connect finds no row and
	/// treats the player as new.
	/// </summary>
	void del ()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.DeleteKey("key");
		PlayerPrefs.DeleteKey(key);
	}
	/// <summary>
	/// get_score sets connected later from an async callback, so each retry waits (1 s, 1 s, then 3
	/// s) before the next check.
	/// </summary>
	IEnumerator connect ()
	{
		key = PlayerPrefs.GetString("key");
		yield return new WaitForSeconds(1);
		Debug.Log("no name 1 " + key);
		StartCoroutine(get_score());
		if (!connected)
		{
			Debug.Log("no name 2 " + key);
			StartCoroutine(get_score());
			yield return new WaitForSeconds(1);
		}
		if (!connected)
		{
			Debug.Log("no name 3 " + key);
			StartCoroutine(get_score());
			yield return new WaitForSeconds(3);
		}



		Debug.Log(ParseUser.CurrentUser);
		if (ParseUser.CurrentUser == null)
		{
			Debug.Log("ParseUser.CurrentUser == null");
		}
		else
		{
			Debug.Log(ParseUser.CurrentUser);
		}



		loading.AddComponent("drop_some_object");
		// Still not connected after the retries, so the player is treated as new and first_save
		// opens the name field.
		if (!connected)
		{
			add();
			save_id();
			user_new.AddComponent("drop_some_object");

			Debug.Log("add user");
		}

		
		else
		{
			Debug.Log("connect " + key);
			// Known player: the name label is cleared after 2 s by gui_false.
			first_save = false;
			StartCoroutine(gui_false());
			
		}




		yield return new WaitForSeconds(0.5f);
		Destroy(loading);
	}



	
	void FixedUpdate ()
	{
		if (press_button_1)
		{
			add_new_user();
			press_button_1 = false;
		}
		if (press_button_2)
		{
			press_button_2 = false;
		}
		
		if (sent_info)
		{
			sent_go();
			sent_info = false;
		}

		// The board texts take the strings from the previous fetch before the new fetch starts, so
		// fresh results appear only on the next visit to x == 15.
		if (transform.position.x == 15)
		{
			if (!up_scores)
			{
				t1.text = str1;
				t2.text = str2;
				t3.text = str3;
				t4.text = str4;
				t5.text = str5;
				StartCoroutine(get_score());
				up_scores = true;
				Debug.Log("Score is updated");
			}
		}
		else
		{
			// Leaving the position clears the texts and the flag, so the next visit fetches again.
			if (up_scores)
			{
				t1.text = "";
				t2.text = "";
				t3.text = "";
				t4.text = "";
				t5.text = "";
				up_scores = false;
			}
			
		}
	}

	
	
	/// <summary>
	/// Loads the player's row by key and overwrites only the level scores that beat the last known
	/// values. A failed or cancelled lookup saves nothing.
	/// </summary>
	void sent_go ()
	{
		var query = ParseObject.GetQuery("Match3");
		query.GetAsync(key).ContinueWith(t => {
			if (t.IsFaulted || t.IsCanceled)
			{
				Debug.Log( "!!!  Oh, no!" );
				return;
			}
			Debug.Log("score_for_sent1 = " + score_for_sent1 + " || score_for_sent2 = " + score_for_sent2 + " score_for_sent3 = " + score_for_sent3);
			gameScore = t.Result;


			// Example: level scores 10, 20, 0, 0, 0, 0 give a total of 30, which is written if
			// old_all is 25.
			score_for_sent_all = score_for_sent1 + score_for_sent2 + score_for_sent3 + score_for_sent4 + score_for_sent5 + score_for_sent6;


			if (score_for_sent_old_1 < score_for_sent1)
			{
				gameScore["scores1"] = score_for_sent1;
				score_for_sent_old_1 = score_for_sent1;
			}
			
			if (score_for_sent_old_2 < score_for_sent2)
			{
				gameScore["scores2"] = score_for_sent2;
				score_for_sent_old_2 = score_for_sent2;
			}
			
			if (score_for_sent_old_3 < score_for_sent3)
			{
				gameScore["scores3"] = score_for_sent3;
				score_for_sent_old_3 = score_for_sent3;
			}
			
			if (score_for_sent_old_4 < score_for_sent4)
			{
				gameScore["scores4"] = score_for_sent4;
				score_for_sent_old_4 = score_for_sent4;
			}
			
			if (score_for_sent_old_5 < score_for_sent5)
			{
				gameScore["scores5"] = score_for_sent5;
				score_for_sent_old_5 = score_for_sent5;
			}
			
			if (score_for_sent_old_6 < score_for_sent6)
			{
				gameScore["scores6"] = score_for_sent6;
				score_for_sent_old_6 = score_for_sent6;
			}
			
			if (score_for_sent_old_all < score_for_sent_all)
			{
				gameScore["scores"] = score_for_sent_all;
				score_for_sent_old_all = score_for_sent_all;
			}
			

			
                    			
			// Level progress from Ray is written on every upload, even when no score improved.
			gameScore["lvl1"] = Ray.lvl1;
			gameScore["lvl2"] = Ray.lvl2;

			gameScore.SaveAsync();
		});
	}


	
	void add_new_user()
	{
		

		var query = ParseObject.GetQuery("TastTable1")
			.OrderBy("score");
		query.FirstAsync().ContinueWith(t => {
			ParseObject query_2 = t.Result;
			query = query.WhereLessThan("scores", 50);
			Debug.Log("obj = " + t.Result);
		});
		Debug.Log("obj!");
		
		// New row with zero scores, both levels at 1 and the name typed in OnGUI, limited to 25
		// characters. Its ObjectId stays null until SaveAsync completes, which is why save_id
		// polls for it.
		test = new ParseObject("Match3");
		
		test["lvl1"] = 1;
		test["lvl2"] = 1;
		test["scores"] = 0;
		test["scores1"] = 0;
		test["scores2"] = 0;
		test["scores3"] = 0;
		test["scores4"] = 0;
		test["scores5"] = 0;
		test["scores6"] = 0;
		test["Name"] = name_edit;
		
		Debug.Log("id = " + test.ObjectId);
		// Saves object to the parse cloud
		
		test.SaveAsync();
		Debug.Log("parse_go : " + score_for_sent);
		StartCoroutine(save_id());
	}
	
	/// <summary>
	/// Runs two independent queries: this player's row by key, and the top five rows by total.
	/// </summary>
	IEnumerator get_score ()
	{
		yield return new WaitForSeconds(0.1f);
		Debug.Log("Key in get_score(); = " + key);
		var query = ParseObject.GetQuery("Match3");
		
		
		query.GetAsync(key).ContinueWith(t => {
			if (t.IsFaulted || t.IsCanceled)
			{
				Debug.Log( "!!!  Oh, no!" );
				return;
			}
			else 
			{
				Debug.Log("!!!  log in ");
				connected = true;
				// Setting ps_ok makes connection_all hide its login buttons.
				Connection_all.ps_ok = true;
				Connection_all.player_name = t.Result.Get<string>("Name");
				
				

			}
			gameScore = t.Result;

			
			player_name = gameScore.Get<string>("Name");
			score_for_sent1 = gameScore.Get<int>("scores1");
			score_for_sent2 = gameScore.Get<int>("scores2");
			score_for_sent3 = gameScore.Get<int>("scores3");
			score_for_sent4 = gameScore.Get<int>("scores4");
			score_for_sent5 = gameScore.Get<int>("scores5");
			score_for_sent6 = gameScore.Get<int>("scores6");


			Ray.lvl1 = gameScore.Get<int>("lvl1");
			Ray.lvl2 = gameScore.Get<int>("lvl2");


			// Seeding the old values makes the cloud numbers the baseline for later uploads.
			score_for_sent_old_1 = score_for_sent1;
			score_for_sent_old_2 = score_for_sent2;
			score_for_sent_old_3 = score_for_sent3;
			score_for_sent_old_4 = score_for_sent4;
			score_for_sent_old_5 = score_for_sent5;
			score_for_sent_old_6 = score_for_sent6;


			Debug.Log("Name = " + player_name +
			          " _ scores1 = " + score_for_sent1 + 
			          " _ scores2 = " + score_for_sent2 + 
			          " _ scores3 = " + score_for_sent3
			          );
			          

			          
			connected = true;
			first_save = false;
			Debug.Log("connected = " + connected);
		});

		var top_query = ParseObject.GetQuery("Match3")
			.OrderByDescending("scores")
				.Limit(5);

		top_query.FindAsync().ContinueWith(u => {
			if (u.IsFaulted || u.IsCanceled)
			{
				Debug.Log( "!!!  Oh, no!" );
				return;
			}
			IEnumerable<ParseObject> top = u.Result;

			// Ranks restart at 1 on each fetch. If fewer than five rows come back, the later str
			// fields keep their previous text; rank 1 shows as "1 _ name total".
			k = 0;
			foreach(ParseObject gs in top)
			{
				k++;
				string name = gs.Get<string>("Name");
				z1 = gs.Get<int>("scores");
				z2 = gs.Get<int>("scores2");
				z3 = gs.Get<int>("scores3");
				z4 = gs.Get<int>("scores4");
				z5 = gs.Get<int>("scores5");
				z6 = gs.Get<int>("scores6");
				Debug.Log("Score 1 = " + name);

				
				
				if (k == 1)
				{
					str1 = k + " _ " + name + " " + z1;
				}
				if (k == 2)
				{
					str2 = k + " _ " +  name + " " + z1;
				}
				if (k == 3)
				{
					str3 = k + " _ " +  name + " " + z1;
				}
				if (k == 4)
				{
					str4 = k + " _ " +  name + " " + z1;
				}
				if (k == 5)
				{
					str5 = k + " _ " +  name + " " + z1;
				}
			}
		});



    	

		
	}
	
	/// <summary>
	/// Polls once a second for up to 60 rounds. After id_good is set the remaining rounds skip the
	/// wait and finish at once.
	/// </summary>
	IEnumerator save_id ()
	{
		int z = 0;
		
		while (z < 60)
		{
			if (!id_good)
			{
				yield return new WaitForSeconds(1);
				
				Debug.Log("id = " + test.ObjectId + "old key" + key);
				if (test.ObjectId != null)
				{
					
					// Storing the id lets the next launch find this row in get_score.
					PlayerPrefs.SetString("key", test.ObjectId);
					key = test.ObjectId;
					
					
					
					id_good = true;
					Debug.Log("key = " + PlayerPrefs.GetString("key"));
					first_save = false;
					gameObject.AddComponent("menu_up");
				}
			}
			z++;
		}
	}
	/// <summary>
	/// Only sets first_save, which opens the name field in OnGUI.
	/// </summary>
	void add ()
	{
		first_save = true;
	}
	void OnGUI ()
	{
		if (first_save)
		{
			name_edit = GUI.TextField(new Rect(40, 120, Screen.width - 80, 40), name_edit, 25);
		}
		// gui_false blanks this label 2 s after a successful connect.
		if (connected)
		{
			GUI.Label(new Rect(10, 10, 100, 20), player_name);
		}
	}
	
	IEnumerator gui_false ()
	{
		yield return new WaitForSeconds(2);
		player_name = "";
	}
	IEnumerator new_user()
	{
		yield return new WaitForSeconds(0.1f);
		ParseUser user = new ParseUser();

		user.SignUpAsync();
	}
}
