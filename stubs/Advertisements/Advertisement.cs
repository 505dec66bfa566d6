// Stand-in for Unity Ads: no ad exists here, so a shown video reports at once that it played to the end.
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
		public static bool isInitialized { get; private set; }
		public static int shown;

		public static void Initialize (string gameId)
		{
			isInitialized = true;
			Debug.Log ("Unity Ads: initialized " + gameId);
		}

		public static bool IsReady ()
		{
			return isInitialized;
		}

		public static void Show (string placementId, ShowOptions options)
		{
			shown++;
			Debug.Log ("Unity Ads: video " + placementId + " finished");
			if (options != null)
				options.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
