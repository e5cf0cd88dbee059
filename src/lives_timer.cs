/*
 * Logs a two-minute TimeSpan every physics step; live_timer is never set here.
 */
using UnityEngine;

public class lives_timer : MonoBehaviour {

	public static int live_timer;
	
	void Start () {
	
	}
	
	void FixedUpdate () {

		Debug.Log(System.DateTime.Now.AddMinutes(2)-System.DateTime.Now);
	}
}
