/*
 * Bridges Unity to an Android Google Play games plugin. Start gives the Java side this object's
 * name as its handler name, and the public listener methods raise the static sign-in and score
 * events. The static wrappers call the Java object for sign-in, achievements, leaderboards and
 * scores, most of them only when running on Android. The Java object exists only after Instance
 * has run on Android.
 */
using System;
using UnityEngine;

public class GooglePlayCenterWrapper : MonoBehaviour
{
	public static event Action onSignInSucceededEvent;
	public static event Action onSignInFailedEvent;
	public static event Action hasSignInErrorEvent;
	public static event Action HighScoreGetwithPlayerNameSuccess;

	public static string callbackName = "GooglePlayCenterWrapper";
	public static GooglePlayCenterWrapper.TopScore topScoreInfo;
	public static AndroidJavaObject googlePlayObject;
	public static AndroidJavaClass googlePlayClass;
	private static bool isIOSSignedIn;

	void Start ()
	{
		 // callbackName is taken from this object's name before Instance registers it as the
		 // handler.
		 callbackName = this.transform.name;
		Instance ();
		Debug.Log ("HandlerName init with value " + callbackName);
		// onGetScoreSucceededEventListener writes into this object, so Start must have run first.
		topScoreInfo = new GooglePlayCenterWrapper.TopScore ();

	}

	/// <summary>
	/// On other platforms nothing is created and googlePlayObject stays null. SetCallbackHandler
	/// and isSignedIn call it with no platform check, so they need Android.
	/// </summary>
	public static void Instance ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			googlePlayClass = new AndroidJavaClass ("com.sdk.unity.google.gamecenter.GoogleGameCenter");
			googlePlayObject = googlePlayClass.CallStatic<AndroidJavaObject> ("instance");
			SetCallbackHandler (callbackName);//here passing Gameobject name should keep same name 
		}
		Debug.Log ("*** Unity : GooglePlayCenter Initializing () ");
	}

	public static void SetCallbackHandler (string handlerName)
	{
		Debug.Log ("Caling Java fuction to set HandlerName with " + handlerName);
		googlePlayObject.Call ("SetCallbackHandlerName", handlerName);
	}


	public void onGetScoreSucceededEventListener ()
	{
		Debug.Log (" *** Unity :  getHighScorewithPlayerNameSuccess Called");

		// The score string holds entries split by '|', each a name and a score split by '*', e.g.
		// "p1*120|p2*95". Every entry overwrites topScoreInfo, so it ends with p2 and 95. A
		// non-numeric score part makes Convert.ToInt32 throw, and the event is then not raised.
		string scores = googlePlayObject.Call<string> ("getScores");
		Debug.Log (" *** Unity : ScoreString  " + scores);
		string[] scorelist = scores.Split ('|');
		foreach (string entry in scorelist) {
			Debug.Log (entry);
			string[] playerInfo = entry.Split ('*');
			for (int i = 0; i < playerInfo.Length; i++) {
				if (i == 0) {
					topScoreInfo.name = playerInfo [i];
				} else {
					topScoreInfo.score = Convert.ToInt32 (playerInfo [i]);
				}
			}
		}	
		if (HighScoreGetwithPlayerNameSuccess != null) {			
			HighScoreGetwithPlayerNameSuccess ();
		}	
	}

	public class TopScore
	{
		public string name;
		public int score;
	}

	public void onSignInSucceededEventListener ()
	{
		Debug.Log (" *** Unity :  Google Sign-In Successfull");
		if (onSignInSucceededEvent != null) {
			onSignInSucceededEvent ();
		}
	}

	public void onSignInFailedEventListener ()
	{
		Debug.Log (" *** Unity :  Google Sign-In Failed");
		if (onSignInFailedEvent != null) {
			onSignInFailedEvent ();
		}
	}

	public void hasSignInErrorEventListener ()
	{
		Debug.Log (" *** Unity :  Has Sign In Failed Event Listener");	
		if (hasSignInErrorEvent != null) {
			hasSignInErrorEvent ();
		}
	}

	public static bool isSignedIn ()
	{
		return googlePlayObject.Call<bool> ("isSignedIn");
	}

	/// <summary>
	/// Starts the process of signing the user in using your application ID.
	/// </summary>
	public static void beginSignIn ()
	{
		// Sign-in starts only on a local-area network connection, on Android, and when not already
		// signed in. The platform test comes before isSignedIn, so that Java call is never made
		// off Android.
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork && Application.platform == RuntimePlatform.Android && !isSignedIn ()) {
			googlePlayObject.Call ("beginSignIn");
			Debug.Log ("####### Begin Sign-In");
		}
	}

	public static void showAcievements ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			googlePlayObject.Call ("ShowAchievements");
		}
	}

	public static void showLeaderboard (string leaderboardId)
	{
		if (Application.platform == RuntimePlatform.Android) {
			googlePlayObject.Call ("ShowScore", leaderboardId);
		}
	}

	public static void unlockAchievement (string achievementId)
	{
		if (Application.platform == RuntimePlatform.Android) {
			googlePlayObject.Call ("UnlockAchievement", achievementId);
		}
	}

	public static void SubmitScore (string leaderBoardId, int score)
	{
		if (Application.platform == RuntimePlatform.Android) {
			googlePlayObject.Call ("SubmitScore", leaderBoardId, score);
		}
	}

	public static void GetHighScore (string  leaderBoardId)
	{
		Debug.Log ("HandlerName " + callbackName);
		if (Application.platform == RuntimePlatform.Android) {
			googlePlayObject.Call ("getHighScorewithPlayerName", leaderBoardId);
		}
	}

	/// <summary>
	/// Stores the flag, then raises the same success or failure events that the Android listeners
	/// use.
	/// </summary>
	public static void onSignInSucceededEventListeneriOS (bool isSignedIn)
	{
		Debug.Log (" *** Unity :  onSignInSucceededEventListeneriOS....isSignedIn..." + isSignedIn);
		isIOSSignedIn = isSignedIn;
		if (isSignedIn) {
			if (onSignInSucceededEvent != null) {
				onSignInSucceededEvent ();
			}			
		} else {			
			if (onSignInFailedEvent != null) {
				onSignInFailedEvent ();
			}
		}
	}

	private static void onAchievementUnlocked (bool result)
	{
		if (result) {
			Debug.Log ("Successfully reported achievement progress");
		} else {
			Debug.Log ("Failed to report achievement");
		}
	}

	/// <summary>
	/// Only logs the submission outcome; it raises no event.
	/// </summary>
	static void onScoreSubmit (bool result)
	{
		if (result) {
			Debug.Log ("score submission successful");
		} else {
			Debug.Log ("score submission failed");
		}
	}
}
