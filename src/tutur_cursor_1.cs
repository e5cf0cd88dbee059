/*
 * Loops a pointer hint. The object named paw slides down from a fixed start and any other object
 * slides right. Every four seconds the pointer hides for two seconds, snaps back to its start and
 * shows again.
 */
using UnityEngine;
using System.Collections;

public class tutur_cursor_1 : MonoBehaviour {
		void Start () {
		if (transform.name == "paw") {
			transform.position= new Vector3(4.583064f, -2,0);
		} else {
			transform.position= new Vector3(2.749438f,-6.020473f,0);
		}
		gameObject.renderer.enabled = true;
		StartCoroutine (die ());
	}
	void Update () {
		if (transform.name=="paw") {
			// A Lerp factor of deltaTime*3 closes a fixed share of the remaining gap each frame,
			// so the pointer slows as it nears the target.
			transform.position = Vector3.Lerp(transform.position, new Vector3( transform.position.x, -7.596188f,transform.position.z), Time.deltaTime * 3);
		}
		else{
			transform.position = Vector3.Lerp(transform.position, new Vector3(8.136184f ,-6.020473f,transform.position.z), Time.deltaTime * 3);
		}
	}
	IEnumerator die () {
		yield return new WaitForSeconds(2f);
		gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(2f);
		if (transform.name == "paw") {
			transform.position= new Vector3(4.583064f, -2,0);
		} else {
			transform.position= new Vector3(2.749438f,-6.020473f,0);
		}
		gameObject.renderer.enabled = true;
		// Restarting itself makes the cycle endless; it only stops when the object or this
		// component goes away.
		StartCoroutine (die ());
	}
}
