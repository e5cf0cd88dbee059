/*
 * Moves three background pieces and an in-game title up and down with the device's vertical tilt.
 * Start finds the objects by name and makes them visible. Each frame, Update eases each object
 * toward a base height plus the tilt scaled by a different factor, which gives a layered parallax.
 * The static kill sets a flag that sends the title toward y -22. The next FixedUpdate then starts
 * a coroutine that hides the title after 0.5 s and removes this component.
 */
using UnityEngine;
using System.Collections;

public class acs_y : MonoBehaviour {
	
	/// <summary>
	/// Only y is ever set, so x and z stay 0. The sqrMagnitude test is then true exactly when |y|
	/// &gt; 1, and normalising clamps y to ±1.
	/// </summary>
	private Vector3 acs;
	public GameObject vetki1_1;
	public GameObject vetki1_2;
	public GameObject vetki1_3;
	public GameObject title1_in_game;
	public static bool kill_acs;
	
	void Start () 
	{
		// The flag is static and survives scene reloads, so it is reset whenever a new instance
		// starts.
		kill_acs=false;
		// GameObject.Find only returns active objects, so all four must exist and be active when
		// this Start runs.
		vetki1_1=GameObject.Find("vetki_verh");
		vetki1_2=GameObject.Find("vetki_mid");
		vetki1_3=GameObject.Find("vetki_niz");
		title1_in_game=GameObject.Find("title1_in_game");
		vetki1_1.GetComponent<Renderer>().enabled=true;
		vetki1_2.GetComponent<Renderer>().enabled=true;
		vetki1_3.GetComponent<Renderer>().enabled=true;
		title1_in_game.GetComponent<Renderer>().enabled=true;
	}
	void Update () 
	{
		acs.y = Input.acceleration.y;
		if (acs.sqrMagnitude > 1)
		{
			acs.Normalize ();}
		// Each frame moves a fraction 6·deltaTime of the remaining distance, about 0.1 at 60 fps.
		// The divisors give tilt ranges of ±0.5 for the top piece, ±0.33 for the middle, ±1 for
		// the bottom and ±0.25 for the title.
		vetki1_1.gameObject.transform.position=Vector3.Lerp (vetki1_1.gameObject.transform.position,
		                                             new Vector3 (vetki1_1.gameObject.transform.position.x, 4.5f + acs.y/2,vetki1_1.gameObject.transform.position.z),
		                                             Time.deltaTime * 6f);
		vetki1_2.gameObject.transform.position=Vector3.Lerp (vetki1_2.gameObject.transform.position,
		                                             new Vector3 (vetki1_2.gameObject.transform.position.x, -4.5f + acs.y/3,vetki1_2.gameObject.transform.position.z),
		                                             Time.deltaTime * 6f);
		vetki1_3.gameObject.transform.position=Vector3.Lerp (vetki1_3.gameObject.transform.position,
		                                             new Vector3 (vetki1_3.gameObject.transform.position.x, -10.8f + acs.y,vetki1_3.gameObject.transform.position.z),
		                                             Time.deltaTime * 6f);
		if (kill_acs==false)
		{
			title1_in_game.transform.position=Vector3.Lerp (title1_in_game.transform.position,
		                                                new Vector3 (title1_in_game.transform.position.x, -2.5f + acs.y/4,title1_in_game.transform.position.z),
		                                                Time.deltaTime * 6f);
		}
		else
		{
			title1_in_game.transform.position=Vector3.Lerp (title1_in_game.transform.position,
			                                                new Vector3 (title1_in_game.transform.position.x, -22 + acs.y/4,title1_in_game.transform.position.z),
			                                                Time.deltaTime * 6f);
		}
		// The bottom piece is capped at y -4.2 from above, and the top piece is floored at -4.2
		// from below.
		if (vetki1_3.gameObject.transform.position.y>-4.2f)
		{
			vetki1_3.gameObject.transform.position=new Vector3 (vetki1_3.gameObject.transform.position.x, -4.2f,vetki1_3.gameObject.transform.position.z);
		}
		if (vetki1_1.gameObject.transform.position.y<-4.2f)
		{
			vetki1_1.gameObject.transform.position=new Vector3 (vetki1_1.gameObject.transform.position.x, -4.2f,vetki1_1.gameObject.transform.position.z);
		}
	}
	void FixedUpdate()
	{
		// A new destr coroutine starts on every fixed step while the flag is set, until Destroy
		// takes effect.
		if (kill_acs==true)
		{
			StartCoroutine (destr ());}
	}
	IEnumerator destr ()
	{
		yield return new WaitForSeconds (0.5f);
		title1_in_game.GetComponent<Renderer>().enabled=false;
		// Only this component is removed, so the background objects stay where they last moved.
		Destroy (this);
	}
	/// <summary>
	/// The method is static, so callers need no reference, and the flag affects every acs_y
	/// instance.
	/// </summary>
	public static void kill()
	{
		kill_acs=true;
	}
}
