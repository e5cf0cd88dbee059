/*
 * Renames its object to back_blue on Start, then removes this component.
 */
using UnityEngine;

public class clone_killer : MonoBehaviour {
	void Start ()
	{
		name="back_blue";
		Destroy (this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
