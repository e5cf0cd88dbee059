/*
 * Shares a screenshot with the score through Facebook: the screen is read into a texture and its
 * PNG is posted to me/photos with a message.
 */
using Facebook;
using UnityEngine;

public static class InteractiveConsole {

	public static void screenshot(float score)
	{
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		tex.Apply();
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", tex.EncodeToPNG(), "InteractiveConsole.png");
		wwwForm.AddField("message", "My score: " + score);
		FB.API("me/photos", HttpMethod.POST, result => FbDebug.Log(result.Error ?? result.Text), wwwForm);
	}
}
