/*
 * Builds the end-of-level screen from the results left in lvl_param, saves them, and routes taps
 * to the next scene. Start reads score, stars and level, then requests an interstitial. A loss
 * swaps the captions to try-again and replay and, in game mode 2, adds ten minutes to the saved
 * life timer. A win stores best score, best stars and coins. Start then starts the anim coroutine,
 * which reveals stars and score digits and shows the ad. Update turns taps on named colliders into
 * scene loads or popups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class new_finish : MonoBehaviour
{
	/// <summary>
	/// Result of this frame's raycast at the pointer; Update reads collider.name to pick the button
	/// that was hit.
	/// </summary>
	private RaycastHit2D hit;

	/// <summary>
	/// Star objects that anim reveals one at a time by adding menu_in; they are found by name in
	/// Start.
	/// </summary>
	private GameObject sss1;

	private GameObject sss2;

	private GameObject sss3;

	/// <summary>
	/// Sounds play only when this equals 1.
	/// </summary>
	private int sound_vol;

	public AudioClip loser;

	public AudioClip star;

	public AudioClip numbers;

	public AudioClip button;

	public AudioClip win;

	private int play_lvl;

	private int scores;

	private int stars;

	/// <summary>
	/// Time held in "live_h"; a loss in game mode 2 moves it forward by ten minutes.
	/// </summary>
	private DateTime live_timer;

	public Transform pop_friends;

	public Transform arcade_fin;

	private int ads;

	private void Start()
	{
		// The ads value read here is not used anywhere in this class.
		this.ads = PlayerPrefs.GetInt("ads");
		// Requested here so the ad can load while the star and score animation runs; anim shows
		// it.
		MoPub.requestInterstitialAd(ray.bunner_full, string.Empty);
		Time.timeScale = 1f;
		this.play_lvl = lvl_param.lvl_to_play;
		this.scores = lvl_param.scores;
		this.stars = lvl_param.stars;
		Debug.Log("Score = " + this.scores + ", stars = " + this.stars + ", play_lvl = " + this.play_lvl + ", lvl1 = " + lvl_param.lvl1);
		this.sss1 = GameObject.Find("sss1");
		this.sss2 = GameObject.Find("sss2");
		this.sss3 = GameObject.Find("sss3");
		this.sound_vol = PlayerPrefs.GetInt("sound_vol");
		// An empty "live_h" means nothing is stored yet, so the timer starts at the current time.
		// Otherwise the saved text is parsed back into a DateTime.
		if (PlayerPrefs.GetString("live_h") == string.Empty)
		{
			this.live_timer = DateTime.Now;
		}
		else
		{
			this.live_timer = Convert.ToDateTime(PlayerPrefs.GetString("live_h"));
		}
		Debug.Log("PlayerPrefs.GetString(live_h) = " + PlayerPrefs.GetString("live_h"));
		// Zero stars counts as a loss: the congratulations and next_level objects take the
		// try-again and replay sprites. In game mode 2, lang later replaces them with the
		// localized versions.
		if (lvl_param.stars == 0)
		{
			Debug.Log("loser");
			GameObject try_again = GameObject.Find("try_again");
			GameObject replay = GameObject.Find("replay");
			GameObject congratulations = GameObject.Find("congratulations");
			GameObject next_level = GameObject.Find("next_level");
			congratulations.GetComponent<SpriteRenderer>().sprite = try_again.GetComponent<SpriteRenderer>().sprite;
			next_level.GetComponent<SpriteRenderer>().sprite = replay.GetComponent<SpriteRenderer>().sprite;
			if (this.sound_vol == 1)
			{
				GetComponent<AudioSource>().PlayOneShot(this.loser);
			}
			if (lvl_param.game == 2)
			{
				// A timer already in the past restarts at now plus ten minutes. One still running
				// is extended. At 12:00, a saved 11:50 becomes 12:10, while a saved 12:05 becomes
				// 12:15.
				if (this.live_timer < DateTime.Now)
				{
					this.live_timer = DateTime.Now.AddMinutes(10.0);
				}
				else
				{
					this.live_timer = this.live_timer.AddMinutes(10.0);
				}
			}
			// Runs on every loss, so an empty "live_h" is filled with the current time even
			// outside game mode 2.
			PlayerPrefs.SetString("live_h", this.live_timer.ToString());
		}
		else
		{
			if (this.sound_vol == 1)
			{
				GetComponent<AudioSource>().PlayOneShot(this.win);
			}
			// GetFloat returns 0 when the key is missing, so the first positive score on a level
			// is always saved. Only a strictly higher score replaces it and is sent through
			// test_Parse.
			if (this.scores > PlayerPrefs.GetFloat("score_level_" + this.play_lvl))
			{
				PlayerPrefs.SetFloat("score_level_" + this.play_lvl, this.scores);
				Debug.Log("Save score - " + this.play_lvl + " score_level_" + this.scores);
				test_Parse.sent_scores(this.scores, this.play_lvl);
			}
			else
			{
				Debug.Log("Not save score, old score better - " + this.play_lvl + " score_level_" + this.scores);
			}
			// The star count is saved only when it beats the stored one, so replaying with fewer
			// stars never lowers it.
			if (this.stars > 0 && this.stars > PlayerPrefs.GetInt("star_lvl_" + this.play_lvl))
			{
				PlayerPrefs.SetInt("star_lvl_" + this.play_lvl, this.stars);
			}
			int money = PlayerPrefs.GetInt("money");
			// Coins earned are 1.2 percent of the score, rounded down. For example, 1000 points
			// gives FloorToInt(12.0) = 12, and 80 points gives FloorToInt(0.96) = 0.
			money += Mathf.FloorToInt(this.scores * 0.012f);
			PlayerPrefs.SetInt("money", money);
		}
		// The next level is unlocked only when the level just won is the highest unlocked one.
		// With lvl1 = 5, winning level 5 saves 6 as "player_level", while winning level 3 changes
		// nothing.
		if (lvl_param.lvl_to_play == lvl_param.lvl1 && lvl_param.stars > 0)
		{
			lvl_param.lvl1++;
			PlayerPrefs.SetInt("player_level", lvl_param.lvl1);
		}
		if (lvl_param.game == 2)
		{
			StartCoroutine(this.anim());
			this.lang();
		}
		else if (lvl_param.game == 1)
		{
			// Game mode 1 replaces the menu_pop_fin popup with an arcade_fin instance at z -2, in
			// front of the scene.
			Destroy(GameObject.Find("menu_pop_fin"));
			Instantiate(this.arcade_fin, new Vector3(transform.position.x, transform.position.y, -2f), transform.rotation);
			StartCoroutine(this.anim());
		}
		// Clears the blocker after two seconds even if anim has not finished.
		StartCoroutine(this.kill_blocker());
	}

	private IEnumerator kill_blocker()
	{
		yield return new WaitForSeconds(2f);
		GameObject blocker = GameObject.Find("blocker");
		if (blocker != null)
		{
			// Zero scale hides the blocker and shrinks its collider, so taps reach the buttons
			// behind it.
			blocker.transform.localScale = new Vector2(0f, 0f);
		}
	}

	/// <summary>
	/// Loads the caption sprites from the Resources folder named by lvl_param.language.
	/// congratulations and next_level show the try-again and replay images on a loss, and the win
	/// images otherwise.
	/// </summary>
	private void lang()
	{
		string language = lvl_param.language;
		GameObject congratulations = GameObject.Find("congratulations");
		GameObject next_level = GameObject.Find("next_level");
		GameObject replay = GameObject.Find("replay");
		GameObject to_map = GameObject.Find("to_map");
		GameObject try_again = GameObject.Find("try_again");
		Sprite congratulations_sprite = (Sprite)Resources.Load(language + "/finish/congratulations", typeof(Sprite));
		Sprite next_level_sprite = (Sprite)Resources.Load(language + "/finish/next_level", typeof(Sprite));
		Sprite replay_sprite = (Sprite)Resources.Load(language + "/finish/replay", typeof(Sprite));
		Sprite to_map_sprite = (Sprite)Resources.Load(language + "/finish/to_map", typeof(Sprite));
		Sprite try_again_sprite = (Sprite)Resources.Load(language + "/finish/try_again", typeof(Sprite));
		if (lvl_param.stars == 0)
		{
			congratulations.GetComponent<SpriteRenderer>().sprite = try_again_sprite;
			next_level.GetComponent<SpriteRenderer>().sprite = replay_sprite;
		}
		else
		{
			congratulations.GetComponent<SpriteRenderer>().sprite = congratulations_sprite;
			next_level.GetComponent<SpriteRenderer>().sprite = next_level_sprite;
		}
		replay.GetComponent<SpriteRenderer>().sprite = replay_sprite;
		to_map.GetComponent<SpriteRenderer>().sprite = to_map_sprite;
		try_again.GetComponent<SpriteRenderer>().sprite = try_again_sprite;
	}

	private void Update()
	{
		this.hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		// GetMouseButtonDown is true on the frame of the press, so each press runs its action once.
		if (Input.GetMouseButtonDown(0) && this.hit.collider != null)
		{
			if (this.hit.collider.name == "back_button_fin")
			{
				lvl_param.clear();
				Application.LoadLevel(0);
			}
			if (this.hit.collider.name == "map")
			{
				lvl_param.clear();
				lvl_param.on_map = 1;
				Application.LoadLevel(0);
			}
			if (this.hit.collider.name == "next_level")
			{
				int level = lvl_param.lvl_to_play;
				// After levels 10, 20, 30, 40 and 50, the finish popup is moved to (30, 30, 30)
				// and the friends popup opens instead of the next level. The close_fr_save button
				// then calls next_lvl.
				if (level != 10 && level != 20 && level != 30 && level != 40 && level != 50)
				{
					this.next_lvl();
				}
				else
				{
					GameObject.Find("menu_pop_fin").transform.position = new Vector3(30f, 30f, 30f);
					this.friends();
				}
			}
			if (this.hit.collider.name == "achieves_pop3")
			{
				google_plus_sc.achivki_open();
			}
			if (this.hit.collider.name == "rating_1")
			{
				google_plus_sc.arcade_reit();
			}
			if (this.hit.collider.name == "close_fr_save")
			{
				this.next_lvl();
			}
			if (this.hit.collider.name == "replay")
			{
				lvl_param.scores = 0;
				lvl_param.game = 1;
				Application.LoadLevel(0);
			}
			if (this.hit.collider.name == "share-soc")
			{
				StartCoroutine(this.PostScreenshot());
			}
		}
	}

	/// <summary>
	/// Grays the share button, waits for the frame to finish rendering so ReadPixels can copy the
	/// full screen into an RGB24 texture, then restores the color and swaps in the share_2_ok
	/// sprite.
	/// </summary>
	private IEnumerator PostScreenshot()
	{
		GameObject share = GameObject.Find("share-soc");
		share.GetComponent<SpriteRenderer>().material.color = Color.gray;
		Debug.Log("ScreenShot");
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
		tex.Apply();
		Destroy(tex);
		yield return new WaitForEndOfFrame();
		share.GetComponent<SpriteRenderer>().material.color = Color.white;
		share.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("share_2_ok", typeof(Sprite));
	}

	private void next_lvl()
	{
		// The level and star count are read before lvl_param.clear(), so the choice below does not
		// depend on what clear resets.
		int level = lvl_param.lvl_to_play;
		int stars = lvl_param.stars;
		lvl_param.clear();
		lvl_param.game = 2;
		// A win advances to the next level and a loss replays the same one. Level 7 with 2 stars
		// loads level 8, and with 0 stars loads level 7 again.
		if (stars > 0)
		{
			lvl_param.lvl_to_play = level + 1;
		}
		else
		{
			lvl_param.lvl_to_play = level;
		}
		Application.LoadLevel(0);
	}

	private void friends()
	{
		Instantiate(this.pop_friends, new Vector3(transform.position.x, transform.position.y, -2f), transform.rotation);
	}

	private IEnumerator anim()
	{
		yield return new WaitForSeconds(0.8f);
		// Each earned star appears 0.3 seconds after the previous one, but only in game mode 2.
		if (lvl_param.game == 2)
		{
			if (lvl_param.stars > 0)
			{
				yield return new WaitForSeconds(0.3f);
				this.sss1.AddComponent<menu_in>();
				if (this.sound_vol == 1)
				{
					GetComponent<AudioSource>().PlayOneShot(this.star);
				}
			}
			if (lvl_param.stars > 1)
			{
				yield return new WaitForSeconds(0.3f);
				this.sss2.AddComponent<menu_in>();
				if (this.sound_vol == 1)
				{
					GetComponent<AudioSource>().PlayOneShot(this.star);
				}
			}
			if (lvl_param.stars > 2)
			{
				yield return new WaitForSeconds(0.3f);
				this.sss3.AddComponent<menu_in>();
				if (this.sound_vol == 1)
				{
					GetComponent<AudioSource>().PlayOneShot(this.star);
				}
			}
		}
		MoPub.showInterstitialAd(ray.bunner_full);
		yield return new WaitForSeconds(0.3f);
		string wd_st = lvl_param.scores.ToString();
		// Moves the score plate right by 0.45 for each digit after the first. A score of 305 has
		// three digits, giving 3 * 0.45 - 0.45 = 0.9.
		float xx = wd_st.Length * 0.45f - 0.45f;
		GameObject score_plashka_fin = GameObject.Find("score_plashka_fin");
		score_plashka_fin.transform.position = new Vector3(xx, score_plashka_fin.transform.position.y, score_plashka_fin.transform.position.z);
		int i = 0;
		while (i < wd_st.Length)
		{
			yield return new WaitForSeconds(0.05f);
			// Digits are taken from the right, so score_fin_1 gets the last digit. For 305,
			// score_fin_1 copies the sprite from s5, score_fin_2 from s0, and score_fin_3 from s3.
			GameObject digit = GameObject.Find("s" + wd_st[wd_st.Length - (i + 1)]);
			GameObject score_fin = GameObject.Find("score_fin_" + (i + 1));
			if (this.sound_vol == 1)
			{
				GetComponent<AudioSource>().PlayOneShot(this.numbers);
			}
			score_fin.GetComponent<SpriteRenderer>().sprite = digit.GetComponent<SpriteRenderer>().sprite;
			i++;
		}
		GameObject blocker = GameObject.Find("blocker");
		if (blocker != null)
		{
			blocker.transform.localScale = new Vector2(0f, 0f);
		}
	}
}
