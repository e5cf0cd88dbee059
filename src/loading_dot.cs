/*
 * Animates a loading indicator from the objects dot1, dot2 and dot3. All three are hidden, then
 * shown one at a time 0.3 s apart and held for 0.6 s, and the cycle repeats.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class loading_dot : MonoBehaviour {

	private GameObject dot1;
	private GameObject dot2;
	private GameObject dot3;
	
	void Start () {
	

		dot1=GameObject.Find("dot1");
		dot2=GameObject.Find("dot2");
		dot3=GameObject.Find("dot3");
		dot1.renderer.enabled=false;
		dot2.renderer.enabled=false;
		dot3.renderer.enabled=false;

		StartCoroutine(dot());
	}
	
	void Update () {
	
	}

	IEnumerator dot(){

		dot1.renderer.enabled=false;
		dot2.renderer.enabled=false;
		dot3.renderer.enabled=false;
		yield return new WaitForSeconds(0.3f);
		dot1.renderer.enabled=true;
		yield return new WaitForSeconds(0.3f);
		dot2.renderer.enabled=true;
		yield return new WaitForSeconds(0.3f);
		dot3.renderer.enabled=true;
		yield return new WaitForSeconds(0.6f);

		// Starting the coroutine again from its own end loops the cycle for as long as the object
		// lives.
		StartCoroutine(dot());
	}
	
}
