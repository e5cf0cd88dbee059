/*
 * Waits one second, loads scene 4 asynchronously, and once that finishes calls LoadLevel(4) as
 * well.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pre_loader_shop : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine(this.level());
	}

	private IEnumerator level()
	{
		yield return new WaitForSeconds(1f);
		yield return Application.LoadLevelAsync(4);
		Application.LoadLevel(4);
	}
}
