// Stand-in for Unity Ads (UnityEngine.Advertisements), no ad network: once initialised every placement is ready;
// an ad "shows" by printing a line (Debug.Log), is showing until the next stepped frame and then reports Finished.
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
		static string gameId;
		static bool testMode;

		public static bool isInitialized { get; private set; }

		public static bool isShowing { get; private set; }

		public static void Initialize(string appId, bool enableTestMode)
		{
			gameId = appId;
			testMode = enableTestMode;
			isInitialized = true;
		}

		// A null placement is the default one.
		public static bool IsReady(string placementId)
		{
			return isInitialized && !isShowing;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Action<ShowResult> callback = options == null ? null : options.resultCallback;
			if (!IsReady(placementId)) {
				if (callback != null)
					callback(ShowResult.Failed);
				return;
			}
			isShowing = true;
			UnityEngine.Debug.Log("[Unity Ads] " + (testMode ? "test " : "") + "ad shown for game " + gameId + ", placement "
				+ (placementId ?? "(default)"));
			Host.Later(() => {
				isShowing = false;
				if (callback != null)
					callback(ShowResult.Finished);
			});
		}
	}
}
