/*
 * Shrinks the object toward zero scale for one second, then forces the scale to exactly zero and
 * removes only this script.
 */
using UnityEngine;
using System.Collections;

public class fade_out : MonoBehaviour {
    
	void Start () {
        StartCoroutine(kill());
	}
	
	void Update () {
        transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0f, 0f, 0f), Time.deltaTime * 10f);
	}
    IEnumerator kill()
    {
        yield return new WaitForSeconds(1f);
        transform.localScale = new Vector3(0f, 0f, 0f);
        Destroy(this);
    }
}
