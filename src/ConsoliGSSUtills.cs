using UnityEngine;
using System;

public class ConsoliGSSUtills
{
	private static string fullClassName = "com.gss.consoligssutils.Utills";	
	private static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";
	
	public static void showExitAd()
	{
		#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJavaClass jc = new AndroidJavaClass(fullClassName );
		if (jc != null)
		{
			jc.CallStatic("showExitDialog");			
		}
		#endif
		ConsoliAds.Instance.ShowAd(0);
	}


	public static void removeAds()
	{
		PlayerPrefs.SetInt("RemoveAds",1);
		ConsoliAds.Instance.hideAllAds ();
		ConsoliAds.Instance.HideBanner ();
	}

	private static bool areAdsRemoved()
	{
		int value = PlayerPrefs.GetInt ("RemoveAds", 0);
		if (value == 1) {
			return true;
		}
		return false;
	}

	public static void showAd(int index)
	{		
		if (areAdsRemoved () == false) {
			ConsoliAds.Instance.ShowAd (index);			
		} else {
			Debug.Log ("Ads Are Removed. No Ads will be Shown.");
		}
	}

	public static void showBanner()
	{
		if (areAdsRemoved () == false) {
			ConsoliAds.Instance.showAdmobBanner ();
		} else {
			Debug.Log ("Ads Are Removed. Banner Ad will be Shown.");
		}
	}

	public static void hideBanner()
	{
		Debug.Log ("Hiding Banner in Utils.");
		ConsoliAds.Instance.hideAdmobBanner ();
	}

	public static void showRewardedVideo()
	{
		ConsoliAds.Instance.ShowAd (4);
	}

	public static void SendEmail(string subject)
	{
		string email = ConsoliAds.Instance.SupportEmail ();
		string body = "Please Type Your Feedback Below";
		subject = MyEscapeURL(subject);
		body = MyEscapeURL(body);
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	public static string MyEscapeURL(string url)
	{
		return WWW.EscapeURL(url).Replace("+", "%20");
	}
	public static void logScreen( string screenName)
	{
		ConsoliAds.Instance.LogScreen (screenName);	
		Debug.Log ("Google Analytics Loged");		
		try {
			ConsoliAds.Instance.firebase.LogEvent (screenName, "UserDid", "Seen");
			Debug.Log ("Firebase Logged");
		} catch (Exception) {
		}
	}

}
