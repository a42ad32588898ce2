// Stand-in of the Unity Ads service: an ad is ready unless a test says otherwise, and a shown ad
// finishes at once (or is skipped, when a test says so). No ad is fetched or shown.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>Set by a test: no ad is ready.</summary>
		public static bool notReady;
		/// <summary>Set by a test: the viewer skips the ad.</summary>
		public static bool skipped;

		public static bool IsReady()
		{
			return !notReady;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log(IsReady() ? "Unity Ads: showing " + placementId : "Unity Ads: no ad ready for " + placementId);
			options.resultCallback(!IsReady() ? ShowResult.Failed : skipped ? ShowResult.Skipped : ShowResult.Finished);
		}
	}
}
