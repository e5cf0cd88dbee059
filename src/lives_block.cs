/*
 * Eases an object sitting at y 6.2 down by 1.6 units. After one second it snaps the object to the
 * target and removes this script. At any other height the script destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class lives_block : MonoBehaviour {


	private float target_y;

	void Start () {
	
		// This is an exact float comparison, so only a position stored as exactly 6.2f passes.
		if(transform.position.y==6.2f){target_y=transform.position.y-1.6f;
		}else{Destroy(this);}
		StartCoroutine(kill());

	}

	void Update () {
		
		transform.position=Vector3.Lerp(transform.position,new Vector3(transform.position.x,target_y,transform.position.z),Time.deltaTime*8);
	}

	IEnumerator kill(){
		yield return new WaitForSeconds(1f);
		transform.position=new Vector3(transform.position.x,target_y,transform.position.z);
		Destroy(this);
	}
}
