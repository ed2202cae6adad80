// Plain stand-in for the native side of JCBridge (billing, leaderboards, achievements,
// interstitial ads). It reads JCBridge's mailbox each frame and says what it would show. Billing
// answers unpaid (-1); only a test's own call may set answerPaid.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NativeServices : MonoBehaviour
{
	/// <summary>Set by a test alone: the in-app request is then answered paid, with its own number.</summary>
	public static bool answerPaid;
	/// <summary>The best score submitted to each leaderboard.</summary>
	public static readonly SortedDictionary<int, int> scores = new SortedDictionary<int, int>();

	void Update()
	{
		if (JCBridge.inAppRequest != 0)
		{
			print("billing: in-app request " + JCBridge.inAppRequest + (answerPaid ? " paid" : " not paid"));
			JCBridge.inAppResponse = answerPaid ? JCBridge.inAppRequest : -1;
			JCBridge.inAppRequest = 0;
		}
		if (JCBridge.lbScore != 0)
		{
			int best;
			scores.TryGetValue(JCBridge.lbNumber, out best);
			scores[JCBridge.lbNumber] = Mathf.Max(best, JCBridge.lbScore);
			JCBridge.lbScore = 0;
		}
		if (JCBridge.lbLaunch)
		{
			JCBridge.lbLaunch = false;
			print("services: leaderboards " + (scores.Count == 0 ? "(no scores)" : string.Join(", ", scores.Select(s => "board " + s.Key + ": " + s.Value))));
		}
		if (JCBridge.achLaunch)
		{
			JCBridge.achLaunch = false;
			print("services: achievements");
		}
		if (JCBridge.interstitialLaunch)
		{
			JCBridge.interstitialLaunch = false;
			print("services: interstitial ad");
		}
	}
}
