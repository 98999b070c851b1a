// Stand-in for the ad SDK (ConsoliAds): shows nothing, records each ad, banner and log asked
// for, in order.
using System.Collections.Generic;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds ();

	/// <summary>A setting: the support address the SDK is configured with.</summary>
	public string supportEmail = "support@example.com";
	public readonly List<string> log = new List<string> ();
	public readonly Firebase firebase;

	ConsoliAds ()
	{
		firebase = new Firebase (log);
	}

	public void ShowAd (int index) { log.Add ("ShowAd " + index); }
	public void hideAllAds () { log.Add ("hideAllAds"); }
	public void HideBanner () { log.Add ("HideBanner"); }
	public void showAdmobBanner () { log.Add ("showAdmobBanner"); }
	public void hideAdmobBanner () { log.Add ("hideAdmobBanner"); }
	public void LogScreen (string screenName) { log.Add ("LogScreen " + screenName); }

	public string SupportEmail ()
	{
		return supportEmail;
	}

	public class Firebase
	{
		readonly List<string> log;

		internal Firebase (List<string> log)
		{
			this.log = log;
		}

		public void LogEvent (string eventName, string parameter, string value)
		{
			log.Add ("firebase " + eventName + " " + parameter + " " + value);
		}
	}
}
