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
		base.StartCoroutine(this.level());
	}

	private IEnumerator level()
	{
		yield return new WaitForSeconds(1f);
		AsyncOperation async = Application.LoadLevelAsync(4);
		yield return async;
		Application.LoadLevel(4);
		yield break;
	}
}
