using UnityEngine;
using System.Collections;

public class rundom_die : MonoBehaviour {
	
	private bool start_die;

	// Use this for initialization
	void Start () {
		StartCoroutine (kill());
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.localScale = Vector3.Lerp(gameObject.transform.localScale,new Vector3(0,0,0),Time.deltaTime*6);
	}
	
	IEnumerator kill() {
		yield return new WaitForSeconds(0.1f);
		gameObject.transform.localScale =  new Vector3(0,0,0);
		Destroy(this);
	}
}
