/*
 * Grows the object from zero to full scale with easing. After half a second it snaps the scale to
 * 1 and removes this script.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class menu_in : MonoBehaviour {

	void Start () {
		transform.localScale=new Vector3(0,0,0);
		gameObject.renderer.enabled=true;
		StartCoroutine(kill());
		
	}
	
	void Update () {
		transform.localScale=Vector3.Lerp(transform.localScale,new Vector3(1,1,1),Time.deltaTime*8);
	
	}

	IEnumerator kill(){

		yield return new WaitForSeconds(0.5f);
		gameObject.renderer.enabled=true;
		transform.localScale=new Vector3(1,1,1);
		Destroy(this);

		yield break;
	}
}
