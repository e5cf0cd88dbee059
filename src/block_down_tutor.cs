/*
 * Drops a tutorial block one 1.7-unit row without renaming or spawning. Update eases it down, and
 * after 0.1 s it snaps to the target and removes itself.
 */
using UnityEngine;
using System.Collections;

public class block_down_tutor : MonoBehaviour 
{
	float border;
	float pos;
	void Start ()
	{
		pos = transform.position.y;
		border=1.7f;
		StartCoroutine (new_name ());
	}
	void Update ()
	{transform.position=Vector3.Lerp (transform.position, new Vector3 (transform.position.x, pos-border,transform.position.z), 0.3f);
	}
	IEnumerator new_name ()
	{
		yield return new WaitForSeconds (0.1f);
		transform.position=new Vector3 (transform.position.x, pos-border,transform.position.z);
		Destroy (this);
	}
}
