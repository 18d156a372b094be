// Stand-in for the Unity Ads service (UnityEngine.Advertisements): a plain ad service that is ready
// once initialised; showing an ad logs its zone and reports Finished to the caller's callback.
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
		static bool initialized;

		public static bool isSupported { get { return true; } }

		public static bool allowPrecache;

		public static void Initialize(string appId, bool testMode) { initialized = true; }

		public static bool isReady(string zoneId) { return initialized; }

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("Ad shown: " + zoneId);
			if (options.resultCallback != null)
			{
				options.resultCallback(ShowResult.Finished);
			}
		}
	}
}
