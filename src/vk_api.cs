/*
 * Requests one profile with the photo_rec field through the VK SDK, logs the raw response string,
 * and draws viewer_id as a label.
 */
using UnityEngine;
using VK.VKApi;
using VK.Core;
using VK.Plugin;
using VK;

public sealed class vk_api : MonoBehaviour
{
	public int viewer_id;
	
	void Start()
	{
		VKUsers.GetProfiles("100000001", UsrFields.photo_rec, NameCase.nom_Default, OnGetProfiles, new bool[0]); 
	}
	
	
	public void OnGetProfiles(string Response)
	{
		Debug.Log(Response); 
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(10, 10, 100, 20), viewer_id.ToString());
	}
}
