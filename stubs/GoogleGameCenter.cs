// Stand-in for the Java plug-in com.sdk.unity.google.gamecenter.GoogleGameCenter, reached through
// AndroidJavaClass: signs in at once, keeps the best score submitted on each board, and answers
// as the Java side does, by a message to the handler object by name.
using System.Collections.Generic;
using UnityEngine;

namespace com.sdk.unity.google.gamecenter
{
	public class GoogleGameCenter
	{
		static GoogleGameCenter single;

		/// <summary>A setting: the signed-in player's name.</summary>
		public static string playerName = "Player";
		public readonly List<string> calls = new List<string> ();
		readonly Dictionary<string, int> best = new Dictionary<string, int> ();
		string handlerName, scoreBoard;
		bool signedIn;

		public static GoogleGameCenter instance ()
		{
			return single ?? (single = new GoogleGameCenter ());
		}

		public void SetCallbackHandlerName (string name) { handlerName = name; }
		public bool isSignedIn () { return signedIn; }
		public void ShowAchievements () { calls.Add ("ShowAchievements"); }
		public void ShowScore (string leaderboardId) { calls.Add ("ShowScore " + leaderboardId); }
		public void UnlockAchievement (string achievementId) { calls.Add ("UnlockAchievement " + achievementId); }

		public void beginSignIn ()
		{
			signedIn = true;
			GameObject.Find (handlerName).SendMessage ("onSignInSucceededEventListener");
		}

		public void SubmitScore (string leaderboardId, int score)
		{
			if (!best.ContainsKey (leaderboardId) || score > best [leaderboardId])
				best [leaderboardId] = score;
		}

		public void getHighScorewithPlayerName (string leaderboardId)
		{
			scoreBoard = leaderboardId;
			GameObject.Find (handlerName).SendMessage ("onGetScoreSucceededEventListener");
		}

		/// <summary>The last asked board's entries, "name*score" joined by '|': the player's best.</summary>
		public string getScores ()
		{
			return best.ContainsKey (scoreBoard) ? playerName + "*" + best [scoreBoard] : "";
		}
	}
}
