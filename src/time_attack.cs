/*
 * Runs a timed round. A coroutine ticks once per second and counts time_now down from the ray
 * component's round_time. On each tick it formats the clock string and sets target positions for
 * two masks, based on elapsed time and on Ray.scores against round_score, star2 and star3.
 * FixedUpdate eases the masks toward those targets, tints and scrolls the bars, and flickers the
 * glow. At zero it sets the ray finish flags, hides the progress bar parts and destroys this
 * component.
 */
using UnityEngine;
using System.Collections;

public class time_attack : MonoBehaviour {
	public int round_time;
	public int round_score;
	
	public int time_now;
	public string time_now_string;
	
	public ray Ray;
	int seconds;
	int minutes;
	
	public GameObject bar;
	
	public GameObject mask_1;
	public GameObject mask_2;
	
	float time_left;
	float mask_1_shift;
	float mask_2_x;
	
	GameObject brogressbar;
	GameObject progressbar_back;
	GameObject progressbar_stroke;
	
	GameObject timebar_glow;
	
	
	/// <summary>
	/// Other code can set this to remove the component on the next fixed step.
	/// </summary>
	public bool killme;
	// Use this for initialization
	void Start () {
		killme = false;
		
		Ray = GetComponent<ray> ();
		
		Debug.Log ("time_attack is Started");
		StartCoroutine(start_timer());
		bar = GameObject.Find ("bar");
		GameObject bar_yellow = GameObject.Find ("bar_yellow");
		
		load_lvl ();
		
		bar.GetComponent<SpriteRenderer> ().sprite = bar_yellow.GetComponent<SpriteRenderer> ().sprite;
		
		mask_1 = GameObject.Find ("mask_1");
		mask_2 = GameObject.Find ("mask_2");
		
		mask_1.transform.position = new Vector3(6.733666f, -10,5.8f);
		mask_2.transform.position = new Vector3(4.193683f, 2.952206f,5.8f);
		
		brogressbar = GameObject.Find ("brogressbar");
		progressbar_back = GameObject.Find ("progressbar_back");
		progressbar_stroke = GameObject.Find ("progressbar_stroke");
		
		timebar_glow = GameObject.Find ("timebar_glow");
		
		bar.renderer.enabled = true;
		
		brogressbar.renderer.enabled = true;
		progressbar_back.renderer.enabled = true;
		progressbar_stroke.renderer.enabled = true;
		color_time = 0;
		
		star2=Ray.star_2;
		star3=Ray.star_3;
		bar.transform.position =new Vector3(13.9f,bar.transform.position.y,bar.transform.position.z);
		
		mask_2_x = 4.65f;
		
		bar.gameObject.renderer.material.color = Color.green;
		
		star_anim = 0;
		star_anim_template = GameObject.Find("star_anim");
	}
	int star2;
	int star3;
	private int star_anim = 0;
	void load_lvl () {
		round_time = Ray.round_time;
		round_score = Ray.round_score;
	}
	GameObject star_anim_template;
	// Update is called once per frame
	void FixedUpdate () {
		mask_2.transform.position = Vector3.Lerp(mask_2.transform.position, new Vector3(mask_2_x, 2.952206f,5.8f), Time.deltaTime * 5);
		mask_1.transform.position = Vector3.Lerp(mask_1.transform.position, new Vector3(6.733666f + mask_1_shift, -10,5.8f), Time.deltaTime*1);
		if (killme == true) {
			kill_me();
		}
		if (mask_1.transform.position.x > 4.42) {
			timebar_glow.renderer.enabled = true;
			float rand = Random.Range (0.7f, 1f);
			timebar_glow.renderer.material.color=new Color(timebar_glow.renderer.material.color.r, timebar_glow.renderer.material.color.g, timebar_glow.renderer.material.color.b, rand);
		}
		// color_time grows by 0.01 per fixed step and is reset on each tick. Color.Lerp clamps t
		// to 0..1, so the first half of the round runs green to yellow and the second half yellow
		// to red. At exactly half time neither branch runs.
		if (time_now > round_time/2) {
			color_time = color_time + 0.01f;
			bar.gameObject.renderer.material.color = Color.Lerp(Color.green, Color.yellow, (color_time)/50);
		}
		if (time_now < round_time/2) {
			color_time = color_time + 0.01f;
			bar.gameObject.renderer.material.color = Color.Lerp(Color.yellow, Color.red, (color_time-50)/50);
		}
		
		// Both bars move left every fixed step and wrap back to the right edge, which makes the
		// scroll endless.
		bar.transform.position =new Vector3(bar.transform.position.x-0.1f,bar.transform.position.y,bar.transform.position.z);
		if (bar.transform.position.x < -5.300487) {
			bar.transform.position =new Vector3(13.9f,bar.transform.position.y,bar.transform.position.z);
		}
		brogressbar.transform.position =new Vector3(brogressbar.transform.position.x-0.02f,brogressbar.transform.position.y,brogressbar.transform.position.z);
		if (brogressbar.transform.position.x < -6) {
			brogressbar.transform.position =new Vector3(14,brogressbar.transform.position.y,brogressbar.transform.position.z);
		}
	}
	float color_time;
	IEnumerator start_timer () {
		// This wait lets Start finish, so load_lvl has already copied round_time before the
		// countdown reads it.
		yield return new WaitForSeconds(0.01f);
		time_now = round_time;
		for (int i = 0; i < round_time; i++) {
			yield return new WaitForSeconds(1f);
			if (time_now > round_time / 2) {
				// With round_time 60, at time_now 60 color_time becomes 0 and at 30 it is 50.
				color_time = 100-100f/round_time*time_now;
			} else {
				color_time = 100-100f/round_time*time_now;
			}
			time_now = time_now-1;
			// Values from 60 to 119 show minute 1: time_now 75 gives 01 : 15, and 5 gives 00 : 05.
			if (time_now > 59) {
				minutes = 1;
				seconds = time_now - 60;
			}
			else {
				minutes = 0;
				seconds = time_now;
			}
			if (seconds < 10) {
				time_now_string = "0" + minutes + " : 0" + seconds;
			}
			else {
				time_now_string = "0" + minutes + " : " + seconds;
			}
			time_left = round_time - time_now;
			
			// mask_1_shift is a float. With round_time 60, after 30 seconds it is 10/60*30 = 5, so
			// mask_1 moves 10 units over the whole round.
			mask_1_shift = 10f/round_time*time_left;
			
			if (Ray.scores > star3 || Ray.scores == star3){
				// Above star3 the target uses the star2-to-star3 slope and is capped at 14. With
				// star2 2000, star3 3000 and score 3400 it is 12.25 + 1.25/1000*1400 = 14.
				mask_2_x = 12.25f + 1.25f/(star3-star2) * (Ray.scores - star2);
				if (mask_2_x>14) {
					mask_2_x = 14;
				}
				// Each star effect spawns 20 copies of the star_anim object once. A score that
				// passes two stages in one tick fires the higher one, and scores are checked only
				// once per tick.
				if (star_anim < 3) {
					star_anim = 3;
					Debug.Log("animat 3");
					for (int j = 0; j < 20; j++) {
						Instantiate(star_anim_template, new Vector3( 7.258554f, 2.780378f,0),Quaternion.identity);
						
					}
				}
			}
			else {
				if (Ray.scores > star2 || Ray.scores == star2) {
					mask_2_x = 10.55f + 1.25f/(star3-star2) * (Ray.scores - star2);
					if (star_anim < 2) {
						star_anim = 2;
						Debug.Log("animat 2");
						for (int j = 0; j < 20; j++) {
							Instantiate(star_anim_template, new Vector3( 4.258554f, 2.780378f,0),Quaternion.identity);
							
						}
					}
				} else {
					if (Ray.scores > round_score || Ray.scores == round_score){
						mask_2_x = 7.55f + 1.25f/(star2-round_score) * (Ray.scores - round_score);
						if (star_anim == 0) {
							star_anim = 1;
							Debug.Log("animat 1");
							for (int j = 0; j < 20; j++) {
								Instantiate(star_anim_template, new Vector3( 1.258554f, 2.780378f,0),Quaternion.identity);
								
							}
						}
					} else {
						// Below round_score the target moves 1.25 units across the whole range.
						// With round_score 1000 and score 500 it is 4.65 + 0.625 = 5.275.
						mask_2_x = 4.65f + 1.25f/round_score * Ray.scores;
					}
				}
			}
		}
		// After a full loop time_now is 0. A round_time of 0 skips the loop, so the round ends at
		// once.
		if (time_now < 1) {
			
			timebar_glow.renderer.enabled = false;
			
			Ray.finished = true;
			Ray.finished_game_3 = true;
			time_now_string = string.Empty;
			
			brogressbar.renderer.enabled = false;
			progressbar_back.renderer.enabled = false;
			progressbar_stroke.renderer.enabled = false;
			Debug.Log("script die time");
			Destroy(this);
		}
	}
	void kill_me () {
		Destroy (this);
	}
}
