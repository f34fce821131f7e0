// Stand-in for the Google Analytics plug-in, an analytics service: nothing is sent; each hit is
// logged with its type. See README.
using UnityEngine;

public static class GoogleAnalytics
{
	public static readonly GoogleAnalyticsClient Client = new GoogleAnalyticsClient();

	public static void StartTracking() { Debug.Log("analytics: tracking started"); }
}

public class GoogleAnalyticsClient
{
	void Hit(GoogleAnalyticsHitType type, string what) { Debug.Log("analytics " + type + ": " + what); }

	public void SendEventHit(string category, string action, string label, int value, bool nonInteractive)
	{
		Hit(GoogleAnalyticsHitType.EVENT, category + "/" + action + "/" + label + "/" + value);
	}

	public void SendUserTimingHit(string category, string variable, int time, string label)
	{
		Hit(GoogleAnalyticsHitType.TIMING, category + "/" + variable + "/" + time + "/" + label);
	}

	public void SendScreenHit(string screenName) { Hit(GoogleAnalyticsHitType.APPVIEW, screenName); }
}
