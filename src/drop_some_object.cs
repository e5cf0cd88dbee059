/*
 * Eases the object toward 12 units below its starting height, then after one second removes only
 * this script, so the object stays where it stopped.
 */
using UnityEngine;
using System.Collections;

public class drop_some_object : MonoBehaviour {
    float pos;
	void Start () {
        pos = transform.position.y - 12f;
        StartCoroutine(kill());
	}
	
	void Update () {
        transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, pos, transform.position.z), Time.deltaTime * 5f);
	}

    IEnumerator kill()
    {
        yield return new WaitForSeconds(1f);
        Destroy(this);
    }
}
