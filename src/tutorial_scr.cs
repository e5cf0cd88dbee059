/*
 * Prepares the tutorial scene. It moves the tutorial object to a fixed spot, hides the three
 * branch objects and the in-game title, and sets flags on the ray component on the same object.
 * FixedUpdate then sets start_tutor once, when the test_Parse component reports that first_save is
 * false.
 */
using UnityEngine;
using VK.Json;

public class tutorial_scr : MonoBehaviour {
	
	
	public GameObject tutor;

	public test_Parse Test_Parse;
	public ray Ray;
	GameObject name_enter;
	GameObject vetki1;
	GameObject vetki2;
	GameObject vetki3;
	GameObject title;
	bool start_tutor;

	public int i;
	public int j;
	public float x;
	public float y;
	public float border;
	public Transform block;
	void Start () {
		UnityEngine.Debug.Log ("Totorial is started!");
		// test_Parse and ray must sit on this same GameObject, and every object named in Find
		// below must exist in the scene, or the property accesses that follow throw.
		Test_Parse = GetComponent<test_Parse> ();
		tutor = GameObject.Find ("tutorial");
		tutor.transform.position = new Vector3 (4.3f, -4.2f, 0);
		
		vetki1 = GameObject.Find ("vetki_verh");
		vetki2 = GameObject.Find ("vetki_mid");
		vetki3 = GameObject.Find ("vetki_niz");
		
		title = GameObject.Find ("title1_in_game");
		
		vetki1.renderer.enabled = false;
		vetki2.renderer.enabled = false;
		vetki3.renderer.enabled = false;
		title.renderer.enabled = false;
		
		Ray = GetComponent<ray> ();
		
		// The ray component reads this flag while the tutorial is set up, and border is copied
		// from it.
		Ray.clicked_block = true;
		x = 0;
		y = 0;
		
		i = 0;
		j = 0;
		
		border = Ray.border;
		
		start_tutor = false;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (!Test_Parse.first_save) {
			// start_tutor only ever goes from false to true here, so the branch does its work once
			// per run.
			if (start_tutor == false) {
				start_tutor = true;
			}
		}
	}
}
