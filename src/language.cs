/*
 * Chooses a language at start: lang 0 logs Russian, and any other value logs English.
 */
using UnityEngine;

public class language : MonoBehaviour {

	public int lang;

	void Start () {

		if(lang==0){Russian();}else{eng();}

	}

	void Update () {
	
	}

	void Russian()
	{
		Debug.Log("Russian!");
	}
	void eng()
	{
		Debug.Log("eng lang");
	}
}
