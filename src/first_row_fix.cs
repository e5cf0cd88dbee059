/*
 * After one second renames its object to first_row_block, the name die looks up, then removes this
 * script.
 */
using UnityEngine;
using System.Collections;

public class first_row_fix : MonoBehaviour {
	
	void Start () {
        StartCoroutine(first_row_block());
	}


    IEnumerator first_row_block()
    {
        yield return new WaitForSeconds(1f);
        gameObject.name = "first_row_block";
        Destroy(this);
    }

    void Update () {
	
	}

}
