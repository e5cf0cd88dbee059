using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;

public class inet_down : MonoBehaviour {
	
	private float yy;

	void Start () {

		yy=transform.position.y-1.8f;
		StartCoroutine(bb());
	
	}

	void Update () {
		
		transform.position=Vector3.Lerp(transform.position,new Vector3(transform.position.x,yy,transform.position.z),Time.deltaTime*8);
	
	}

	IEnumerator bb(){
		yield return new WaitForSeconds(5f);
		yy=transform.position.y+1.8f;
				yield return new WaitForSeconds(5f);
		Destroy(this);
	}


}
