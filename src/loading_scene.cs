/*
 * Routes startup: a tutorial pref that is zero or unset loads the tutorial scene; otherwise it
 * unloads unused assets and loads mach3.
 */
using UnityEngine;

public class loading_scene : MonoBehaviour {

	void Start () {

		Debug.Log("pre_loader = "+PlayerPrefs.GetInt("tutorial"));
		
		if(PlayerPrefs.GetInt("tutorial")==0)
		{Application.LoadLevel("tutorial");
		}else{Resources.UnloadUnusedAssets();Application.LoadLevel("mach3");}

		
	}
}
