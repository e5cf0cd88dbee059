/*
 * Start is empty, so this behaviour does nothing at run time.
 */
using Facebook.MiniJSON;
using Facebook;
using UnityEngine;

public class joker : MonoBehaviour {

	void Start () {

	}
	
}
