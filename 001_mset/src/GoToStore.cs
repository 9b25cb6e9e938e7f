/*
 * Opens the Google Play or App Store page for a given app ID via store URL schemes.
 */
using UnityEngine;

public class GoToStore : MonoBehaviour 
{
	public void GoogleLink (string googlePlayID) 
	{
		Application.OpenURL("market://details?id=" + googlePlayID);
		
	}
	
	public void AppleLink (string appStoreID) 
	{
		Application.OpenURL("itms-apps://itunes.apple.com/app/id" + appStoreID);
		
	}
}
