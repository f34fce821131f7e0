// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: a video is ready while the
// network is reachable; showing one is logged and reported as watched to the end. See README.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady() { return Application.internetReachability != NetworkReachability.NotReachable; }

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("video ad shown: " + zoneId);
			options.resultCallback(ShowResult.Finished);
		}
	}
}
