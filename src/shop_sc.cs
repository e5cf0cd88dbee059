/*
 * Runs a shop screen where the player taps items to queue purchases, sees a running total against
 * their saved coin balance, and commits the queue on confirmation. Start loads the balance and the
 * saved item counts from PlayerPrefs, caches scene objects used as digit slots, and draws the
 * starting state. Update raycasts each tap and dispatches by collider name to the per-item
 * add/remove methods. Those methods share three pieces of state: money_new (coins still free),
 * how_pay (total of queued picks) and bu1..bu9 (counts), and they redraw through how_pay_fc.
 * buy_fc writes everything back to PlayerPrefs, and the view slides between two panels by lerping
 * this object's x toward cam_x.
 */
using UnityEngine;
using System.Collections;

public class shop_sc : MonoBehaviour
{
	/// <summary>
	/// Result of the most recent tap raycast; it is written and read within the same Update call.
	/// </summary>
	public RaycastHit2D hit;
	public string money_1="com.ixlano.forest_b1";
	public string money_2="com.ixlano.forest_b2";
	public string money_3="com.ixlano.forest_b3";
	public string money_4="com.ixlano.forest_b4";
	public string money_5="com.ixlano.forest_b6";
	public string money_6="com.ixlano.forest_ads";
	/// <summary>
	/// Committed coin balance loaded from the PlayerPrefs key "money". It is reduced only by
	/// buy_fc. Being static, it is shared by every instance and reachable from other classes.
	/// </summary>
	public static int money;
	/// <summary>
	/// Coins still free after the queued picks: each add subtracts the item price and each remove
	/// gives it back. It starts equal to money, so the queue can never cost more than the balance.
	/// </summary>
	public static int money_new;
	/// <summary>
	/// Sum of the prices of picks not yet committed. Update lets the confirm button through only
	/// when money is at least this value.
	/// </summary>
	public static int how_pay;
	/// <summary>
	/// Order matters here: the counts and every digit-slot object must be loaded before relaod and
	/// how_pay_fc run, because both write sprites into those objects.
	/// </summary>
	void Start()
	{
		// shop_conn polls this field and waits until it no longer holds the text "null".
		p1 = "null";
		buy_some = false;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with a balance of
		// 0.
		money = PlayerPrefs.GetInt("money");
		money_new = money;
		Debug.Log("money = "+money);
		// Any object named "Main Camera" is destroyed here, so the Camera.main lookup in Update
		// must resolve to a different camera tagged MainCamera.
		GameObject main_cam = GameObject.Find("Main Camera");
		if (main_cam != null)
		{
			Destroy(main_cam);
		}
		sound_vol = PlayerPrefs.GetInt("sound_vol");
		// Item prices in coins; shop_N uses shN. For example, shop_9 needs money_new of at least
		// 3500 before an add is accepted.
		sh1 = 150;
		sh2 = 150;
		sh3 = 250;
		sh4 = 500;
		sh5 = 400;
		sh6 = 650;
		sh7 = 650;
		sh8 = 1500;
		sh9 = 3500;
		// Saved counts per item. The same saved PlayerPrefs values also serve as the floor below
		// which a count can't be removed.
		bu1 = PlayerPrefs.GetInt("bu1");
		bu2 = PlayerPrefs.GetInt("bu2");
		bu3 = PlayerPrefs.GetInt("bu3");
		bu4 = PlayerPrefs.GetInt("bu4");
		bu5 = PlayerPrefs.GetInt("bu5");
		bu6 = PlayerPrefs.GetInt("bu6");
		bu7 = PlayerPrefs.GetInt("bu7");
		bu8 = PlayerPrefs.GetInt("bu8");
		bu9 = PlayerPrefs.GetInt("bu9");
		// For each item, bN_1 holds the ones digit of its count and bN_2 holds the tens digit.
		buy_3 = GameObject.Find("buy_3");
		b1_1 = GameObject.Find("b1_1");
		b1_2 = GameObject.Find("b1_2");
		b2_1 = GameObject.Find("b2_1");
		b2_2 = GameObject.Find("b2_2");
		b3_1 = GameObject.Find("b3_1");
		b3_2 = GameObject.Find("b3_2");
		b4_1 = GameObject.Find("b4_1");
		b4_2 = GameObject.Find("b4_2");
		b5_1 = GameObject.Find("b5_1");
		b5_2 = GameObject.Find("b5_2");
		b6_1 = GameObject.Find("b6_1");
		b6_2 = GameObject.Find("b6_2");
		b7_1 = GameObject.Find("b7_1");
		b7_2 = GameObject.Find("b7_2");
		b8_1 = GameObject.Find("b8_1");
		b8_2 = GameObject.Find("b8_2");
		b9_1 = GameObject.Find("b9_1");
		b9_2 = GameObject.Find("b9_2");
		
		// pay_1..pay_6 show the queued total and m_1..m_6 show the balance. In both sets slot 1 is
		// the ones digit and each following slot is the next digit to the left.
		pay_1 = GameObject.Find("pay_1");
		pay_2 = GameObject.Find("pay_2");
		pay_3 = GameObject.Find("pay_3");
		pay_4 = GameObject.Find("pay_4");
		pay_5 = GameObject.Find("pay_5");
		pay_6 = GameObject.Find("pay_6");
		m_1 = GameObject.Find("m_1");
		m_2 = GameObject.Find("m_2");
		m_3 = GameObject.Find("m_3");
		m_4 = GameObject.Find("m_4");
		m_5 = GameObject.Find("m_5");
		m_6 = GameObject.Find("m_6");
		p1_1 = GameObject.Find("p1_1");
		p1_2 = GameObject.Find("p1_2");
		p1_3 = GameObject.Find("p1_3");
		p2_1 = GameObject.Find("p2_1");
		p2_2 = GameObject.Find("p2_2");
		p2_3 = GameObject.Find("p2_3");
		p3_1 = GameObject.Find("p3_1");
		p3_2 = GameObject.Find("p3_2");
		p3_3 = GameObject.Find("p3_3");
		p4_1 = GameObject.Find("p4_1");
		p4_2 = GameObject.Find("p4_2");
		p4_3 = GameObject.Find("p4_3");
		p5_1 = GameObject.Find("p5_1");
		p5_2 = GameObject.Find("p5_2");
		p5_3 = GameObject.Find("p5_3");
		p6_1 = GameObject.Find("p6_1");
		p6_2 = GameObject.Find("p6_2");
		p6_3 = GameObject.Find("p6_3");
		// These two tab buttons are found again by name in lang, which replaces their sprites with
		// the localized ones.
		shop_but_1 = GameObject.Find("booster");
		shop_but_2 = GameObject.Find("coins");
		// A cam_x of 0 is the first panel; the second panel is at 15.
		cam_x = 0;
		// my_money reschedules itself every second, so each StartCoroutine call starts a loop that
		// keeps redrawing the balance.
		StartCoroutine(my_money());
		// how_pay is static and may still hold a value from an earlier visit. relaod changes no
		// counts here, because each bu already equals its saved value; the next two lines then
		// reset the total and draw it as 0.
		relaod();
		how_pay = 0;
		how_pay_fc(77);
		// WaitForSeconds runs on scaled time, so the one-second loops in this class would not
		// advance if the time scale were left at 0.
		Time.timeScale = 1;
		lang ();
	}
	/// <summary>
	/// Checks p1 once a second until it holds something other than "null", then shows the object
	/// "shop_b_2" by setting its scale to 1. Each retry starts a new coroutine instead of looping
	/// inside this one.
	/// </summary>
	IEnumerator shop_conn()
	{
		Debug.Log("go shop connect 1 = "+p1);
		if (p1 == "null")
		{
			yield return new WaitForSeconds(1);
			Debug.Log("go shop connect");
			StartCoroutine(shop_conn());
		}else
		{
			GameObject shop_b_2 = GameObject.Find("shop_b_2");
			shop_b_2.transform.localScale = new Vector3(1, 1, 1);
			Debug.Log("ok connect");
		}
	}
	string language;
	/// <summary>
	/// Localizes the shop captions. An empty shared language setting falls back to "eng" and is
	/// written back to lvl_param and PlayerPrefs. Sprites load from Resources at
	/// language/shop/name, for example "eng/shop/booster". If no sprite exists at that path, the
	/// cast gives null and the renderer shows nothing.
	/// </summary>
	void lang()
	{

		if (lvl_param.language == "")
		{
			language = "eng";
			lvl_param.language = "eng";
		}
		language = lvl_param.language;
		Debug.Log("language = "+language);
		PlayerPrefs.SetString("language",lvl_param.language);
		GameObject booster = GameObject.Find("booster");
		GameObject coins = GameObject.Find("coins");
		GameObject summa = GameObject.Find("summa");
		GameObject vost = GameObject.Find("vost");
		Sprite booster1 = Resources.Load (language+"/shop/booster",typeof(Sprite)) as Sprite;
		Sprite coins1 = Resources.Load (language+"/shop/coins",typeof(Sprite)) as Sprite;
		Sprite summa1 = Resources.Load (language+"/shop/summa",typeof(Sprite)) as Sprite;
		Sprite vost1 = Resources.Load (language+"/shop/vost",typeof(Sprite)) as Sprite;
		booster.GetComponent<SpriteRenderer>().sprite = booster1;
		coins.GetComponent<SpriteRenderer>().sprite = coins1;
		summa.GetComponent<SpriteRenderer>().sprite = summa1;
		vost.GetComponent<SpriteRenderer>().sprite = vost1;



	}
	/// <summary>
	/// Input is handled only on mouse release. A raycast with a zero direction returns the collider
	/// lying under the pointer's world point, if any. The name checks are separate ifs, but a
	/// collider name can match only one of them.
	/// </summary>
	void Update()
	{
		if(Input.GetMouseButtonUp(0)) 
		{
			hit=Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			if (hit.collider != null) 
			{
				Debug.Log (hit.collider.name);
				// Tapping an item's icon queues one more of it. The click sound plays only when
				// sound_vol is exactly 1, and that rule holds for every sound below.
				if (hit.collider.name=="shop_item_1")
				{
					Debug.Log ("shop_1");
					shop_1(true);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_item_2")
				{
					shop_2(true);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_item_3")
				{
					shop_3(true);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_item_4")
				{
					shop_4(true);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_item_5")
				{
					shop_5(true);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_item_6")
				{
					shop_6(true);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_item_7")
				{
					shop_7(true);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_item_8")
				{
					shop_8(true);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_item_9")
				{
					shop_9(true);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				//hide
				if (hit.collider.name=="shop_rem_1")
				{
					shop_1(false);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(remove);}
				}
				if (hit.collider.name=="shop_rem_2")
				{
					shop_2(false);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(remove);}
				}
				if (hit.collider.name=="shop_rem_3")
				{
					shop_3(false);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(remove);}
				}
				if (hit.collider.name=="shop_rem_4")
				{
					shop_4(false);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(remove);}
				}
				if (hit.collider.name=="shop_rem_5")
				{
					shop_5(false);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(remove);}
				}
				if (hit.collider.name=="shop_rem_6")
				{
					shop_6(false);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(remove);}
				}
				if (hit.collider.name=="shop_rem_7")
				{
					shop_7(false);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(remove);}
				}
				if (hit.collider.name=="shop_rem_8")
				{
					shop_8(false);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(remove);}
				}
				if (hit.collider.name=="shop_rem_9")
				{
					shop_9(false);
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(remove);}
				}
				if (hit.collider.name=="ok")
				{
					// Compares against the committed balance, not money_new. Because every add
					// already required money_new to cover the price, the total normally fits, so
					// the check mainly blocks stale or oversized totals.
					if (money>how_pay || money==how_pay){buy_fc();if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(ok);}}
				}
				if (hit.collider.name=="x_b")
				{
					// Loads the first scene in the build list. Only buy_fc writes to PlayerPrefs,
					// so any picks not yet confirmed are dropped.
					Application.LoadLevel(0);
				}
				// The six shop_p_ buttons only raise buy_some and play a click sound; no coins or
				// counts change here.
				if (hit.collider.name=="shop_p_1")
				{
					Debug.Log("press bay 1");
					buy_some = true;
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_p_2")
				{
					buy_some = true;
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_p_3")
				{
					buy_some = true;
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_p_4")
				{
					buy_some = true;
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_p_5")
				{
					buy_some = true;
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				if (hit.collider.name=="shop_p_6")
				{
					buy_some = true;
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(button);}
				}
				// The two panel tabs set the slide target: 0 for the first panel and 15 for the
				// second.
				if (hit.collider.name=="shop_b_1")
				{
					buy_some = true;
					cam_x = 0;
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(slide);}
				}
				if (hit.collider.name=="shop_b_2")
				{
					cam_x = 15;
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(slide);}
				}
				// The restore button raises buy_some and plays the confirm sound; it changes no
				// balance or counts.
				if (hit.collider.name=="restore")
				{
					buy_some = true;
					if (sound_vol==1){GetComponent<AudioSource>().PlayOneShot(ok);}
				}
			}
		}
		// 7.5 is halfway between the panel positions 0 and 15. Past it, the coins tab is dimmed
		// with alpha50 and the booster tab is drawn with alpha100; otherwise the reverse.
		if (transform.position.x > 7.5f)
		{
			shop_but_2.GetComponent<Renderer>().material = alpha50;
			shop_but_1.GetComponent<Renderer>().material = alpha100;
		}else
		{
			shop_but_1.GetComponent<Renderer>().material = alpha50;
			shop_but_2.GetComponent<Renderer>().material = alpha100;
		}
		// Each frame moves 20% of the remaining distance. Sliding from 0 to 15 gives 3, 5.4, 7.32,
		// 8.86, so the tab highlight flips on the fourth frame. The speed depends on frame rate
		// because the factor is fixed per frame.
		transform.position = Vector3.Lerp(transform.position, new Vector3(cam_x,transform.position.y,transform.position.z), 0.2f);
	}
	/// <summary>
	/// Commits the queue. Example: with money 1000 and two picks of item 1 at 150 each, money_new
	/// is 700 and how_pay is 300; after this call money is 700, that value is saved, and the total
	/// reads 0. Saving the counts raises the removal floor, so relaod afterward changes no counts
	/// and hides every remove button. money_new is left as is, since it already equals the new
	/// balance.
	/// </summary>
	void buy_fc()
	{
		money -= how_pay;
		Debug.Log(money+", xxx "+money_new+", yyy "+how_pay);
		how_pay = 0;
		PlayerPrefs.SetInt("bu1",bu1);
		PlayerPrefs.SetInt("bu2",bu2);
		PlayerPrefs.SetInt("bu3",bu3);
		PlayerPrefs.SetInt("bu4",bu4);
		PlayerPrefs.SetInt("bu5",bu5);
		PlayerPrefs.SetInt("bu6",bu6);
		PlayerPrefs.SetInt("bu7",bu7);
		PlayerPrefs.SetInt("bu8",bu8);
		PlayerPrefs.SetInt("bu9",bu9);
		// how_pay was zeroed above, so the value stored is simply money.
		PlayerPrefs.SetInt("money",money-how_pay);
		relaod();
		how_pay_fc(99);
		// Starts another self-repeating redraw of the balance in addition to the loop started in
		// Start.
		StartCoroutine(my_money());
		Debug.Log("buy_fc()");
	}
	/// <summary>
	/// Calls each item method in remove mode. A count above its saved value drops by one; a count
	/// already at its saved value stays put, and its digits are redrawn and its remove button
	/// hidden. Every call also redraws the total.
	/// </summary>
	void relaod()
	{
		shop_1(false);
		shop_2(false);
		shop_3(false);
		shop_4(false);
		shop_5(false);
		shop_6(false);
		shop_7(false);
		shop_8(false);
		shop_9(false);
		
	}
	/// <summary>
	/// Adds (add true) or removes (add false) one pick of item 1 and redraws its count and the
	/// running total. An add only happens when money_new covers the price, so the picks can never
	/// cost more than the coins held. A removal only happens while the count is above the saved
	/// count, so owned items can't be sold back. The remove button is hidden once the count is back
	/// at the saved value.
	/// </summary>
	void shop_1(bool add)
	{
		// The remove button is looked up by name on every call; it is shown by scale 1 and hidden
		// by scale 0.
		GameObject rem = GameObject.Find("shop_rem_1");
		if (add)
		{
			// Example: with money_new at 200 and a price of 150, the first add leaves 50 and a
			// second add is refused.
			if (money_new>sh1 || money_new==sh1)
			{
				money_new -= sh1;
				bu1 = bu1+1;
				how_pay += sh1;
				rem.transform.localScale = new Vector2(1,1);
			}
			
		}else
		{
			if (bu1 > PlayerPrefs.GetInt("bu1"))
			{
				money_new += sh1;
				bu1 = bu1-1;
				how_pay -= sh1;
			}
			if (bu1 == PlayerPrefs.GetInt("bu1"))
			{
				Debug.Log("rem_1_hidden");
				rem.transform.localScale = new Vector2(0,0);
			}
		}
		// The count is drawn in two slots: for 12, the ones slot b1_1 gets the sprite of "z2" and
		// the tens slot b1_2 gets "z1". A one-digit count clears the tens slot, and counts of
		// three or more digits leave both slots unchanged.
		string bu1_str = bu1.ToString();
		if (bu1_str.Length == 1){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);b1_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b1_2.GetComponent<SpriteRenderer>().sprite = null;}
		else 
			if (bu1_str.Length == 2)
			{
				GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+bu1_str[bu1_str.Length-2]);
				b1_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b1_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;
			}
		// The argument is used only in the log line, to tell which caller redrew the total.
		how_pay_fc(1);
	}
	/// <summary>
	/// Works like shop_1 for item 2, using price sh2, count bu2 and the digit slots b2_1/b2_2. It
	/// is the only copy that nests the two-digit branch inside an else block; the result is the
	/// same.
	/// </summary>
	void shop_2(bool add)
	{
		GameObject rem = GameObject.Find("shop_rem_2");
		if (add)
		{
			if (money_new>sh2 || money_new==sh2)
			{
				money_new -= sh2;
				bu2 = bu2+1;
				how_pay += sh2;
				rem.transform.localScale = new Vector2(1,1);
			}
			
		}else
		{
			if (bu2 > PlayerPrefs.GetInt("bu2"))
			{
				money_new += sh2;
				bu2 = bu2-1;
				how_pay -= sh2;
			}
			if (bu2 == PlayerPrefs.GetInt("bu2"))
			{
				Debug.Log("rem_2_hidden");
				rem.transform.localScale = new Vector2(0,0);
			}
		}
		string bu1_str = bu2.ToString();
		if (bu1_str.Length == 1){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);b2_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b2_2.GetComponent<SpriteRenderer>().sprite = null;}
		else {if (bu1_str.Length == 2){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+bu1_str[bu1_str.Length-2]);b2_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b2_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;}}
		how_pay_fc(2);
	}
	/// <summary>
	/// Item 3 version: price sh3, count bu3, slots b3_1/b3_2. Its two length checks are separate
	/// ifs, but a length can't be both 1 and 2, so the effect matches shop_1.
	/// </summary>
	void shop_3(bool add)
	{
		GameObject rem = GameObject.Find("shop_rem_3");
		if (add)
		{
			if (money_new>sh3 || money_new==sh3)
			{
				money_new -= sh3;
				bu3 = bu3+1;
				how_pay += sh3;
				rem.transform.localScale = new Vector2(1,1);
			}
			
		}else
		{
			if (bu3 > PlayerPrefs.GetInt("bu3"))
			{
				money_new += sh3;
				bu3 = bu3-1;
				how_pay -= sh3;
			}
			if (bu3 == PlayerPrefs.GetInt("bu3"))
			{
				Debug.Log("rem_3_hidden");
				rem.transform.localScale = new Vector2(0,0);
			}
		}
		string bu1_str = bu3.ToString();
		if (bu1_str.Length == 1){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);b3_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b3_2.GetComponent<SpriteRenderer>().sprite = null;}
		if (bu1_str.Length == 2){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+bu1_str[bu1_str.Length-2]);b3_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b3_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;}
		how_pay_fc(3);
	}
	/// <summary>
	/// Item 4 version: price sh4, count bu4, slots b4_1/b4_2. The rules for adding, removing and
	/// drawing digits are the same as in shop_1.
	/// </summary>
	void shop_4(bool add)
	{
		GameObject rem = GameObject.Find("shop_rem_4");
		if (add)
		{
			if (money_new>sh4 || money_new==sh4)
			{
				money_new -= sh4;
				bu4 = bu4+1;
				how_pay += sh4;
				rem.transform.localScale = new Vector2(1,1);
			}
			
		}else
		{
			if (bu4 > PlayerPrefs.GetInt("bu4"))
			{
				money_new += sh4;
				bu4 = bu4-1;
				how_pay -= sh4;
			}
			if (bu4 == PlayerPrefs.GetInt("bu4"))
			{
				Debug.Log("rem_4_hidden");
				rem.transform.localScale = new Vector2(0,0);
			}
		}
		string bu1_str = bu4.ToString();
		if (bu1_str.Length == 1){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);b4_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b4_2.GetComponent<SpriteRenderer>().sprite = null;}
		if (bu1_str.Length == 2){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+bu1_str[bu1_str.Length-2]);b4_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b4_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;}
		how_pay_fc(4);
	}
	/// <summary>
	/// Item 5 version: price sh5, count bu5, slots b5_1/b5_2. Its log text on hiding differs from
	/// the others, but the logic does not.
	/// </summary>
	void shop_5(bool add)
	{
		GameObject rem = GameObject.Find("shop_rem_5");
		if (add)
		{
			if (money_new>sh5 || money_new==sh5)
			{
				money_new -= sh5;
				bu5 = bu5+1;
				how_pay += sh5;
				rem.transform.localScale = new Vector2(1,1);
			}
			
		}else
		{
			if (bu5 > PlayerPrefs.GetInt("bu5"))
			{
				money_new += sh5;
				bu5 = bu5-1;
				how_pay -= sh5;
			}
			if (bu5 == PlayerPrefs.GetInt("bu5"))
			{
				Debug.Log("rem_55_hidden");
				rem.transform.localScale = new Vector2(0,0);
			}
		}
		string bu1_str = bu5.ToString();
		if (bu1_str.Length == 1){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);b5_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b5_2.GetComponent<SpriteRenderer>().sprite = null;}
		if (bu1_str.Length == 2){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+bu1_str[bu1_str.Length-2]);b5_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b5_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;}
		how_pay_fc(5);
	}
	/// <summary>
	/// Item 6 version: price sh6, count bu6, slots b6_1/b6_2. An add needs at least 650 free coins.
	/// </summary>
	void shop_6(bool add)
	{
		GameObject rem = GameObject.Find("shop_rem_6");
		if (add)
		{
			if (money_new>sh6 || money_new==sh6)
			{
				money_new -= sh6;
				bu6 = bu6+1;
				how_pay += sh6;
				rem.transform.localScale = new Vector2(1,1);
			}
			
		}else
		{
			if (bu6 > PlayerPrefs.GetInt("bu6"))
			{
				money_new += sh6;
				bu6 = bu6-1;
				how_pay -= sh6;
			}
			if (bu6 == PlayerPrefs.GetInt("bu6"))
			{
				Debug.Log("rem_6_hidden");
				rem.transform.localScale = new Vector2(0,0);
			}
		}
		string bu1_str = bu6.ToString();
		if (bu1_str.Length == 1){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);b6_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b6_2.GetComponent<SpriteRenderer>().sprite = null;}
		if (bu1_str.Length == 2){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+bu1_str[bu1_str.Length-2]);b6_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b6_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;}
		how_pay_fc(6);
	}
	/// <summary>
	/// Item 7 version: price sh7, count bu7, slots b7_1/b7_2. It has the same 650 price as item 6,
	/// so the two draw on money_new equally.
	/// </summary>
	void shop_7(bool add)
	{
		GameObject rem = GameObject.Find("shop_rem_7");
		if (add)
		{
			if (money_new>sh7 || money_new==sh7)
			{
				money_new -= sh7;
				bu7 = bu7+1;
				how_pay += sh7;
				rem.transform.localScale = new Vector2(1,1);
			}
			
		}else
		{
			if (bu7 > PlayerPrefs.GetInt("bu7"))
			{
				money_new += sh7;
				bu7 = bu7-1;
				how_pay -= sh7;
			}
			if (bu7 == PlayerPrefs.GetInt("bu7"))
			{
				Debug.Log("rem_7_hidden");
				rem.transform.localScale = new Vector2(0,0);
			}
		}
		string bu1_str = bu7.ToString();
		if (bu1_str.Length == 1){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);b7_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b7_2.GetComponent<SpriteRenderer>().sprite = null;}
		if (bu1_str.Length == 2){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+bu1_str[bu1_str.Length-2]);b7_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b7_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;}
		how_pay_fc(7);
	}
	/// <summary>
	/// Item 8 version: price sh8, count bu8, slots b8_1/b8_2. An add needs at least 1500 free
	/// coins.
	/// </summary>
	void shop_8(bool add)
	{
		GameObject rem = GameObject.Find("shop_rem_8");
		if (add)
		{
			if (money_new>sh8 || money_new==sh8)
			{
				money_new -= sh8;
				bu8 = bu8+1;
				how_pay += sh8;
				rem.transform.localScale = new Vector2(1,1);
			}
			
		}else
		{
			if (bu8 > PlayerPrefs.GetInt("bu8"))
			{
				money_new += sh8;
				bu8 = bu8-1;
				how_pay -= sh8;
			}
			if (bu8 == PlayerPrefs.GetInt("bu8"))
			{
				Debug.Log("rem_8_hidden");
				rem.transform.localScale = new Vector2(0,0);
			}
		}
		string bu1_str = bu8.ToString();
		if (bu1_str.Length == 1){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);b8_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b8_2.GetComponent<SpriteRenderer>().sprite = null;}
		if (bu1_str.Length == 2){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+bu1_str[bu1_str.Length-2]);b8_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b8_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;}
		how_pay_fc(8);
	}
	/// <summary>
	/// Item 9 version: price sh9, count bu9, slots b9_1/b9_2. At 3500 it is the most expensive
	/// item, so it is the first to be refused as money_new shrinks.
	/// </summary>
	void shop_9(bool add)
	{
		GameObject rem = GameObject.Find("shop_rem_9");
		if (add)
		{
			if (money_new>sh9 || money_new==sh9)
			{
				money_new -= sh9;
				bu9 = bu9+1;
				how_pay += sh9;
				rem.transform.localScale = new Vector2(1,1);
			}
			
		}else
		{
			if (bu9 > PlayerPrefs.GetInt("bu9"))
			{
				money_new += sh9;
				bu9 = bu9-1;
				how_pay -= sh9;
			}
			if (bu9 == PlayerPrefs.GetInt("bu9"))
			{
				Debug.Log("rem_9_hidden");
				rem.transform.localScale = new Vector2(0,0);
			}
		}
		string bu1_str = bu9.ToString();
		if (bu1_str.Length == 1){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);b9_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b9_2.GetComponent<SpriteRenderer>().sprite = null;}
		if (bu1_str.Length == 2){GameObject digit_1 = GameObject.Find("z"+bu1_str[bu1_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+bu1_str[bu1_str.Length-2]);b9_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;b9_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;}
		how_pay_fc(9);
	}
	/// <summary>
	/// Draws how_pay into pay_1..pay_6 from the right, using the digit sprites "z0".."z9", and
	/// blanks the unused slots. Example: 1850 is four digits, so pay_1 gets "0", pay_2 "5", pay_3
	/// "8", pay_4 "1", pay_5 and pay_6 are cleared, and buy_3_x becomes 0.95. Totals longer than
	/// six digits leave the slots unchanged.
	/// </summary>
	void how_pay_fc (int z)
	{
		// A negative total is clamped to 0 before drawing, so the display never needs a minus
		// sign.
		if (how_pay < 0){how_pay = 0;}
		string how_pay_str = how_pay.ToString();
		Debug.Log("how_pay = "+how_pay+", from = "+z+", money_new = "+money_new);
		if (how_pay_str.Length == 1)
		{
			GameObject digit_1 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-1]);
			pay_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;
			pay_2.GetComponent<SpriteRenderer>().sprite = null;pay_3.GetComponent<SpriteRenderer>().sprite = null;
			pay_4.GetComponent<SpriteRenderer>().sprite = null;pay_5.GetComponent<SpriteRenderer>().sprite = null;pay_6.GetComponent<SpriteRenderer>().sprite = null;
			buy_3_x = 0.7f;
		}else
		if (how_pay_str.Length == 2)
		{
			GameObject digit_1 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-2]);
			pay_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;pay_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;
			pay_3.GetComponent<SpriteRenderer>().sprite = null;pay_4.GetComponent<SpriteRenderer>().sprite = null;pay_5.GetComponent<SpriteRenderer>().sprite = null;pay_6.GetComponent<SpriteRenderer>().sprite = null;
			buy_3_x = 0.7f;
		}else
			if (how_pay_str.Length == 3)
		{
			GameObject digit_1 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-2]);GameObject digit_3 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-3]);
			pay_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;pay_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;
			pay_3.GetComponent<SpriteRenderer>().sprite = digit_3.GetComponent<SpriteRenderer>().sprite;
			pay_4.GetComponent<SpriteRenderer>().sprite = null;pay_5.GetComponent<SpriteRenderer>().sprite = null;pay_6.GetComponent<SpriteRenderer>().sprite = null;
			buy_3_x = 0.7f;
		}else
			if (how_pay_str.Length == 4)
		{
			GameObject digit_1 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-2]);GameObject digit_3 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-3]);GameObject digit_4 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-4]);
			pay_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;pay_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;
			pay_3.GetComponent<SpriteRenderer>().sprite = digit_3.GetComponent<SpriteRenderer>().sprite;pay_4.GetComponent<SpriteRenderer>().sprite = digit_4.GetComponent<SpriteRenderer>().sprite;
			pay_5.GetComponent<SpriteRenderer>().sprite = null;pay_6.GetComponent<SpriteRenderer>().sprite = null;
			buy_3_x = 0.95f;
		}else
			if (how_pay_str.Length == 5)
		{
			GameObject digit_1 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-2]);GameObject digit_3 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-3]);GameObject digit_4 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-4]);GameObject digit_5 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-5]);
			pay_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;pay_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;
			pay_3.GetComponent<SpriteRenderer>().sprite = digit_3.GetComponent<SpriteRenderer>().sprite;pay_4.GetComponent<SpriteRenderer>().sprite = digit_4.GetComponent<SpriteRenderer>().sprite;
			pay_5.GetComponent<SpriteRenderer>().sprite = digit_5.GetComponent<SpriteRenderer>().sprite;
			pay_6.GetComponent<SpriteRenderer>().sprite = null;
			buy_3_x = 1.27f;
		}else
			if (how_pay_str.Length == 6)
		{
			GameObject digit_1 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-2]);GameObject digit_3 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-3]);GameObject digit_4 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-4]);GameObject digit_5 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-5]);GameObject digit_6 = GameObject.Find("z"+how_pay_str[how_pay_str.Length-6]);
			pay_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;pay_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;
			pay_3.GetComponent<SpriteRenderer>().sprite = digit_3.GetComponent<SpriteRenderer>().sprite;pay_4.GetComponent<SpriteRenderer>().sprite = digit_4.GetComponent<SpriteRenderer>().sprite;
			pay_5.GetComponent<SpriteRenderer>().sprite = digit_5.GetComponent<SpriteRenderer>().sprite;pay_6.GetComponent<SpriteRenderer>().sprite = digit_6.GetComponent<SpriteRenderer>().sprite;
			buy_3_x = 1.6f;
		}
		// Zero is handled again after the length branches. It draws "z0" like the one-digit branch
		// does, but overrides buy_3_x to 0.346 instead of 0.7.
		if (how_pay == 0)
		{
			GameObject digit_1 = GameObject.Find("z"+0);
			pay_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;
			pay_2.GetComponent<SpriteRenderer>().sprite = null;pay_3.GetComponent<SpriteRenderer>().sprite = null;
			pay_4.GetComponent<SpriteRenderer>().sprite = null;pay_5.GetComponent<SpriteRenderer>().sprite = null;pay_6.GetComponent<SpriteRenderer>().sprite = null;
			buy_3_x = 0.346f;
		}
	}
	/// <summary>
	/// Static helper that writes six price strings into digit slots. Character i counted from the
	/// right of pN goes to the object named "pN_" followed by i, so "150" puts "0" in index 0, "5"
	/// in index 1 and "1" in index 2. Every named slot and digit object must exist in the scene, or
	/// GetComponent is called on null.
	/// </summary>
	public static void price_fc (string p1, string p2, string p3, string p4, string p5, string p6, string mon)
	{
		for (int i = 0; i < p1.Length; i++)
		{
			GameObject pp1 = GameObject.Find("p1_"+i);
			GameObject digit_1 = GameObject.Find("z"+p1[p1.Length-(i+1)]);
			pp1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;
		}
		for (int i = 0; i < p2.Length; i++)
		{
			GameObject pp2 = GameObject.Find("p2_"+i);
			GameObject digit_2 = GameObject.Find("z"+p2[p2.Length-(i+1)]);
			pp2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;
		}
		for (int i = 0; i < p3.Length; i++)
		{
			GameObject pp3 = GameObject.Find("p3_"+i);
			GameObject digit_3 = GameObject.Find("z"+p3[p3.Length-(i+1)]);
			pp3.GetComponent<SpriteRenderer>().sprite = digit_3.GetComponent<SpriteRenderer>().sprite;
		}
		for (int i = 0; i < p4.Length; i++)
		{
			GameObject pp4 = GameObject.Find("p4_"+i);
			GameObject digit_4 = GameObject.Find("z"+p4[p4.Length-(i+1)]);
			pp4.GetComponent<SpriteRenderer>().sprite = digit_4.GetComponent<SpriteRenderer>().sprite;
		}
		for (int i = 0; i < p5.Length; i++)
		{
			GameObject pp5 = GameObject.Find("p5_"+i);
			GameObject digit_5 = GameObject.Find("z"+p5[p5.Length-(i+1)]);
			pp5.GetComponent<SpriteRenderer>().sprite = digit_5.GetComponent<SpriteRenderer>().sprite;
		}
		for (int i = 0; i < p6.Length; i++)
		{
			GameObject pp6 = GameObject.Find("p6_"+i);
			GameObject digit_6 = GameObject.Find("z"+p6[p6.Length-(i+1)]);
			pp6.GetComponent<SpriteRenderer>().sprite = digit_6.GetComponent<SpriteRenderer>().sprite;
		}
	}
	//my_money
	
	IEnumerator my_money()
	{
		// Horizontal offset of the money block for each digit count: longer numbers shift it
		// further right. A count over six digits keeps 0.
		float m_x = 0;
		string money_str = PlayerPrefs.GetInt("money").ToString();
		if (money_str.Length == 1){GameObject digit_1 = GameObject.Find("z"+money_str[money_str.Length-1]);m_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;m_2.GetComponent<SpriteRenderer>().sprite = null;m_3.GetComponent<SpriteRenderer>().sprite = null;m_4.GetComponent<SpriteRenderer>().sprite = null;m_5.GetComponent<SpriteRenderer>().sprite = null;m_6.GetComponent<SpriteRenderer>().sprite = null;m_x = -0.38f;}
		else if (money_str.Length == 2)
		{
			GameObject digit_1 = GameObject.Find("z"+money_str[money_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+money_str[money_str.Length-2]);
			m_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;
			m_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;
			m_3.GetComponent<SpriteRenderer>().sprite = null;m_4.GetComponent<SpriteRenderer>().sprite = null;m_5.GetComponent<SpriteRenderer>().sprite = null;m_6.GetComponent<SpriteRenderer>().sprite = null;
			m_x = -0.205f;
		}else
			if (money_str.Length == 3)
		{
			GameObject digit_1 = GameObject.Find("z"+money_str[money_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+money_str[money_str.Length-2]);GameObject digit_3 = GameObject.Find("z"+money_str[money_str.Length-3]);
			m_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;m_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;
			m_3.GetComponent<SpriteRenderer>().sprite = digit_3.GetComponent<SpriteRenderer>().sprite;m_4.GetComponent<SpriteRenderer>().sprite = null;m_5.GetComponent<SpriteRenderer>().sprite = null;m_6.GetComponent<SpriteRenderer>().sprite = null;
			m_x = 0.043f;
		}else
			if (money_str.Length == 4)
		{
			GameObject digit_1 = GameObject.Find("z"+money_str[money_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+money_str[money_str.Length-2]);GameObject digit_3 = GameObject.Find("z"+money_str[money_str.Length-3]);GameObject digit_4 = GameObject.Find("z"+money_str[money_str.Length-4]);
			m_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;m_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;
			m_3.GetComponent<SpriteRenderer>().sprite = digit_3.GetComponent<SpriteRenderer>().sprite;m_4.GetComponent<SpriteRenderer>().sprite = digit_4.GetComponent<SpriteRenderer>().sprite;
			m_5.GetComponent<SpriteRenderer>().sprite = null;m_6.GetComponent<SpriteRenderer>().sprite = null;
			m_x = 0.271f;
		}else
			if (money_str.Length == 5)
		{
			GameObject digit_1 = GameObject.Find("z"+money_str[money_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+money_str[money_str.Length-2]);GameObject digit_3 = GameObject.Find("z"+money_str[money_str.Length-3]);GameObject digit_4 = GameObject.Find("z"+money_str[money_str.Length-4]);GameObject digit_5 = GameObject.Find("z"+money_str[money_str.Length-5]);
			m_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;m_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;
			m_3.GetComponent<SpriteRenderer>().sprite = digit_3.GetComponent<SpriteRenderer>().sprite;m_4.GetComponent<SpriteRenderer>().sprite = digit_4.GetComponent<SpriteRenderer>().sprite;
			m_5.GetComponent<SpriteRenderer>().sprite = digit_5.GetComponent<SpriteRenderer>().sprite;
			m_6.GetComponent<SpriteRenderer>().sprite = null;
			m_x = 0.452f;
		}else
			if (money_str.Length == 6)
		{
			GameObject digit_1 = GameObject.Find("z"+money_str[money_str.Length-1]);GameObject digit_2 = GameObject.Find("z"+money_str[money_str.Length-2]);GameObject digit_3 = GameObject.Find("z"+money_str[money_str.Length-3]);GameObject digit_4 = GameObject.Find("z"+money_str[money_str.Length-4]);GameObject digit_5 = GameObject.Find("z"+money_str[money_str.Length-5]);GameObject digit_6 = GameObject.Find("z"+money_str[money_str.Length-6]);
			m_1.GetComponent<SpriteRenderer>().sprite = digit_1.GetComponent<SpriteRenderer>().sprite;m_2.GetComponent<SpriteRenderer>().sprite = digit_2.GetComponent<SpriteRenderer>().sprite;
			m_3.GetComponent<SpriteRenderer>().sprite = digit_3.GetComponent<SpriteRenderer>().sprite;m_4.GetComponent<SpriteRenderer>().sprite = digit_4.GetComponent<SpriteRenderer>().sprite;
			m_5.GetComponent<SpriteRenderer>().sprite = digit_5.GetComponent<SpriteRenderer>().sprite;m_6.GetComponent<SpriteRenderer>().sprite = digit_6.GetComponent<SpriteRenderer>().sprite;
			m_x = 0.66f;
		}

		GameObject money_block = GameObject.Find("money_block");
		// The block is placed relative to this object's current x, so it follows the sliding view,
		// updating once per redraw. Example: a balance of 700 is three digits, so the block sits
		// 0.043 right of the view.
		money_block.transform.position = new Vector3(m_x+transform.position.x,money_block.transform.position.y,money_block.transform.position.z);
		yield return new WaitForSeconds(1);
		StartCoroutine(my_money());
	}
	/// <summary>
	/// shN are the prices set in Start, and buN are the live counts, which may run ahead of the
	/// saved values until buy_fc commits them.
	/// </summary>
	int sh1;int sh2;int sh3;int sh4;int sh5;int sh6;int sh7;int sh8;int sh9;
	int bu1;int bu2;int bu3;int bu4;int bu5;int bu6;int bu7;int bu8;int bu9;
	/// <summary>
	/// Two digit slots per item count: _1 for ones and _2 for tens.
	/// </summary>
	GameObject b1_1;GameObject b1_2;
	GameObject b2_1;GameObject b2_2;
	GameObject b3_1;GameObject b3_2;
	GameObject b4_1;GameObject b4_2;
	GameObject b5_1;GameObject b5_2;
	GameObject b6_1;GameObject b6_2;
	GameObject b7_1;GameObject b7_2;
	GameObject b8_1;GameObject b8_2;
	GameObject b9_1;GameObject b9_2;
	/// <summary>
	/// Six digit slots each for the queued total (pay_) and the balance (m_), with ones first.
	/// </summary>
	GameObject pay_1;GameObject pay_2;GameObject pay_3;GameObject pay_4;GameObject pay_5;GameObject pay_6;
	GameObject m_1;GameObject m_2;GameObject m_3;GameObject m_4;GameObject m_5;GameObject m_6;
	GameObject buy_3;
	/// <summary>
	/// Set by how_pay_fc according to the number of digits in the total.
	/// </summary>
	float buy_3_x;
	//price show
	string p1;string p2;string p3;string p4;string p5;string p6;
	/// <summary>
	/// Price digit slots, looked up by name in Start.
	/// </summary>
	GameObject p1_1;GameObject p1_2;GameObject p1_3;
	GameObject p2_1;GameObject p2_2;GameObject p2_3;
	GameObject p3_1;GameObject p3_2;GameObject p3_3;
	GameObject p4_1;GameObject p4_2;GameObject p4_3;
	GameObject p5_1;GameObject p5_2;GameObject p5_3;
	GameObject p6_1;GameObject p6_2;GameObject p6_3;
	GameObject shop_but_1;
	GameObject shop_but_2;
	/// <summary>
	/// Materials used to dim (alpha50) or fully show (alpha100) the two panel tabs.
	/// </summary>
	public Material alpha50;
	public Material alpha100;
	/// <summary>
	/// Target x for the slide in Update: 0 for the first panel, 15 for the second.
	/// </summary>
	float cam_x;
	/// <summary>
	/// Loaded from PlayerPrefs; sounds play only when it equals 1.
	/// </summary>
	int sound_vol;
	public AudioClip remove;
	public AudioClip ok;
	public AudioClip button;
	public AudioClip slide;
	/// <summary>
	/// Set to false in Start and set to true by the purchase, first-tab and restore buttons.
	/// </summary>
	bool buy_some;
}
