/*
 * Shrinks the object toward zero scale. After half a second it hides the renderer and removes this
 * script.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class menu_out : MonoBehaviour {
	
	void Start () {
		StartCoroutine(kill());
		
	}
	
	void Update () {
		transform.localScale=Vector3.Lerp(transform.localScale,new Vector3(0,0,0),Time.deltaTime*8);
		
	}
	
	IEnumerator kill(){
		
		yield return new WaitForSeconds(0.5f);
		transform.localScale=new Vector3(0,0,0);
		gameObject.renderer.enabled=false;
		Destroy(this);
		
		yield break;
	}
}
