/*
 * Shares a screenshot with the score through Facebook: once the frame is drawn, the screen is read
 * into a texture and its PNG is posted to me/photos with a message.
 */
using System.Collections;
using Facebook;
using UnityEngine;

public class InteractiveConsole : MonoBehaviour {

	public static void screenshot(float score)
	{
		InteractiveConsole console = new GameObject("InteractiveConsole").AddComponent<InteractiveConsole>();
		console.StartCoroutine(console.post(score));
	}

	IEnumerator post(float score)
	{
		// ReadPixels must run after rendering ends.
		yield return new WaitForEndOfFrame();
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		tex.Apply();
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", tex.EncodeToPNG(), "InteractiveConsole.png");
		wwwForm.AddField("message", "My score: " + score);
		FB.API("me/photos", HttpMethod.POST, result => FbDebug.Log(result.Error ?? result.Text), wwwForm);
		Destroy(gameObject);
	}
}
