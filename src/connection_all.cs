/*
 * Shows the player's name at the top centre. While no login flag is set, it also shows buttons
 * that attach the Parse or network login component, each added only if that component is absent.
 */
using UnityEngine;

public class connection_all : MonoBehaviour {

	public string player_name;



	/// <summary>
	/// Set by the login components, such as ps_ok from connection_Prase; once any flag is true the
	/// buttons disappear.
	/// </summary>
	public bool ps_ok;
	public bool fb_ok;
	public bool vk_ok;
	public bool od_ok;

	void Start () 
	{
		player_name = "";
	
	}
	void Update () 
	{

	
	}

	void OnGUI ()
	{
		GUI.Label(new Rect(Screen.width / 2 - 30, 10, 100, 20), player_name);
		if (!ps_ok && !fb_ok && !vk_ok && !od_ok)
		{
			if (GUI.Button(new Rect(Screen.width / 2 - 30, 100, 100, 20), "Parse") && GetComponent<connection_Prase>() == null)
			{
				gameObject.AddComponent("connection_Prase");
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 30, 130, 100, 20), "FB") && GetComponent<network>() == null)
			{
				gameObject.AddComponent("network");
			}
		}
	}
}
