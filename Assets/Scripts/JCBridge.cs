/*
 * Acts as a static mailbox. The static methods only record leaderboard scores and launch requests
 * in fields, and other code reads those fields. Awake resets everything to 0 or false each time
 * this component loads.
 */
using UnityEngine;

public class JCBridge:MonoBehaviour {

	public static int inAppRequest = 0;
	public static int inAppResponse = 0;
	public static int lbNumber = 0, lbScore = 0;
	public static bool lbLaunch = false, achLaunch = false, interstitialLaunch = false;
	
	void Awake () {
		inAppRequest = 0;
		inAppResponse = 0;
		lbNumber = 0;
		lbScore = 0;
		lbLaunch = false;
		achLaunch = false;
		interstitialLaunch = false;
	}

	/// <summary>
	/// Only stores the values, so a second call before they are read overwrites the first.
	/// </summary>
	public static void SubmitScore (int leaderboardSerialNumberInUltimateMobileSettings, int leaderboardScoreToBeSubmitted) {
		lbNumber = leaderboardSerialNumberInUltimateMobileSettings;
		lbScore = leaderboardScoreToBeSubmitted;		
	}

	public static void LaunchLeaderboards () {
		lbLaunch = true;
	}

	public static void LaunchAchievements () {
		achLaunch = true;
	}
	
	public static void LaunchAdInterstitial () {
		interstitialLaunch = true;
	}
	
}
