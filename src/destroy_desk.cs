using UnityEngine;

public class destroy_desk : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GameObject[] col_1 = GameObject.FindGameObjectsWithTag("col1");

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
