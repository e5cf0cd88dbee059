/*
 * Slides the object down 1.8 units, then after five seconds sets a new target 1.8 units above
 * where it sits at that moment, and removes this script five more seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;

public class inet_down : MonoBehaviour {
	
	private float target_y;

	void Start () {

		target_y=transform.position.y-1.8f;
		StartCoroutine(slide_back());
	
	}

	void Update () {
		
		// Each frame closes a share of the gap set by deltaTime*8, so the motion slows as it nears
		// target_y.
		transform.position=Vector3.Lerp(transform.position,new Vector3(transform.position.x,target_y,transform.position.z),Time.deltaTime*8);
	
	}

	IEnumerator slide_back(){
		yield return new WaitForSeconds(5f);
		target_y=transform.position.y+1.8f;
				yield return new WaitForSeconds(5f);
		Destroy(this);
	}


}
