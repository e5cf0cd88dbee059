/*
 * Grows a spawned block in from zero scale. Update picks the scale from its height, and after 0.5
 * s the coroutine sets full scale and removes this component.
 */
using UnityEngine;
using System.Collections;

public class block_burning : MonoBehaviour {

	void Start () 
	{
		transform.localScale=new Vector3 (0,0,0);
		StartCoroutine (kill());
		gameObject.GetComponent<Renderer>().enabled=true;
	}
	IEnumerator kill ()
	{
		yield return new WaitForSeconds (0.5f);
		transform.localScale = new Vector3 (1.0f,1.0f,1.0f);
		Destroy (this);
	}
	// Update is called once per frame
	void Update () 
	{if (transform.position.y==0)
		{
			// At exactly y 0 the scale halves its remaining gap to 1 each frame (0, 0.5, 0.75…).
			// Below 0 it is full size, and above 0 it stays invisible.
			transform.localScale=Vector3.Lerp(transform.localScale, new Vector3 (1.0f,1.0f,1.0f), 0.5f);}
	else if (transform.position.y<0)
		{
		transform.localScale=new Vector3 (1.0f,1.0f,1.0f);
		}
	else
	{
		transform.localScale=new Vector3 (0,0,0);
	}
	}
}
