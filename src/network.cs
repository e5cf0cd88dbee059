/*
 * Signs in to Facebook at start. Once logged in, it requests the user's first name and friend list
 * plus a profile picture, which becomes cubeFace's texture. FB.Init calls SetInit, which either
 * proceeds at once or asks for login with email and publish permissions. LoginCallback proceeds
 * only if the login succeeded, and both request callbacks send their request again after an error.
 */
using Facebook.MiniJSON;
using Facebook;
using System.Collections.Generic;
using UnityEngine;

public class network : MonoBehaviour {
	
	public static string playerName;
	public static string enemyName;
	public connection_all Connection_all;

	static bool isShowLog;
	
	private string query = string.Empty;
	static long enemyId = -1;// Id Юзера
	Texture2D lastResponseTexture;
	public string MyName;

	/// <summary>
	/// This field is static so that move_pic can reach the picture holder without an instance.
	/// </summary>
	public static GameObject cubeFace;
	private static List<object> _friends = null;
	
	void Start () {
		Connection_all=GetComponent<connection_all>();
		MyName=string.Empty;
		cubeFace=GameObject.Find("cubeFace");
		FB.Init(SetInit, onHideUnity);
	}
	private void SetInit() {
		
		if (FB.IsLoggedIn) {
			OnLoginIn();
		}else{
		FB.Login("email,publish_actions", LoginCallback);
		}
	}
	
	void LoginCallback(FBResult result) {
		
		FbDebug.Log("LoginCallback");
		
		if (FB.IsLoggedIn) {
			OnLoginIn();
		}
	}

	private void OnLoginIn() 
	{
			FB.API("/me?fields=id,first_name,friends.limit(100).fields(first_name,id)", HttpMethod.GET, APICallback);
			
			// запрашиваем у сервера фотографию текущего пользователя
			FB.API(Util.GetPictureURL ("me", 200, 200), HttpMethod.GET, MyPictureCallback);
			FbDebug.Log ("Logged in. ID: " + FB.UserId);
		// ps_ok is set as soon as the requests are sent, before either reply arrives.
		Connection_all.ps_ok=true;
	}
	
	private void APICallback(FBResult result) {
		FbDebug.Log("APICallback");
		if (result.Error != null) {
			FbDebug.Log(result.Error);
			// On error the same request is sent again with the same callback, so it repeats until
			// one succeeds.
			FB.API("/me?fields=id,first_name,friends.limit(100).fields(first_name,id)", HttpMethod.GET, APICallback);
			return;
		}
		
		FbDebug.Log(result.Text);
		
		Dictionary<string,string> profile = Util.DeserializeJSONProfile(result.Text);
		
		// Only first_name is read from the profile; the id and friends fields are not used here.
		MyName = profile["first_name"];
		
	}
	
	private void MyPictureCallback(FBResult result) {
		FbDebug.Log("MyPictureCallback");

		if (result.Error != null) {
			// The retry asks for a 50x50 picture in place of 200x200.
			FbDebug.Log(result.Error);
			FbDebug.Log("pic.no");
			// Let's just try again
			FB.API(Util.GetPictureURL ("me", 50, 50), HttpMethod.GET, MyPictureCallback);
			
			return;
		}
		FbDebug.Log("pic.ok"+result.Texture);
		Debug.Log("ddddddddddddddd");
		ray.soc_login(1);

		// The texture from the reply is set as cubeFace's main texture.
		cubeFace.renderer.material.mainTexture=result.Texture;

	}

	void onHideUnity(bool isGameShow)
	{
	}

	/// <summary>
	/// A value of 1 adds menu_in to grow the picture; any other value adds menu_out to shrink and
	/// hide it.
	/// </summary>
	public static void move_pic(int show){
		if(show==1){cubeFace.AddComponent("menu_in");}else{cubeFace.AddComponent("menu_out");}
	}

}
