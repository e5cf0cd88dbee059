/*
 * Whether the internet is reachable, as the device reports it.
 */
using UnityEngine;

public static class InternetChecker {

	public static bool connect
	{
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}
}
