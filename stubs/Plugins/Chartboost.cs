// Stand-in for the Chartboost plug-in (interstitial ads): there is no ad to show, so asking to show or cache an
// interstitial reports at once that none loaded (didFailToLoadInterstitialEvent with NoAdFound).
using System;

namespace Chartboost
{
	public static class CBManager
	{
		public enum CBImpressionError
		{
			NoAdFound,
		}

		#pragma warning disable CS0414 // only the load failure is ever raised here
		public static event Action<string, CBImpressionError> didFailToLoadInterstitialEvent;
		public static event Action<string> didDismissInterstitialEvent;
		public static event Action<string> didCloseInterstitialEvent;
		public static event Action<string> didClickInterstitialEvent;
		public static event Action<string> didCacheInterstitialEvent;
		public static event Action<string> didShowInterstitialEvent;
		public static event Action<CBImpressionError> didFailToLoadMoreAppsEvent;
		public static event Action didDismissMoreAppsEvent;
		public static event Action didCloseMoreAppsEvent;
		public static event Action didClickMoreAppsEvent;
		public static event Action didCacheMoreAppsEvent;
		public static event Action didShowMoreAppsEvent;
		#pragma warning restore CS0414

		internal static void InterstitialFailed(string location)
		{
			if (didFailToLoadInterstitialEvent != null) didFailToLoadInterstitialEvent(location, CBImpressionError.NoAdFound);
		}

		internal static void Reset()
		{
			didFailToLoadInterstitialEvent = null; didDismissInterstitialEvent = null; didCloseInterstitialEvent = null;
			didClickInterstitialEvent = null; didCacheInterstitialEvent = null; didShowInterstitialEvent = null;
			didFailToLoadMoreAppsEvent = null; didDismissMoreAppsEvent = null; didCloseMoreAppsEvent = null;
			didClickMoreAppsEvent = null; didCacheMoreAppsEvent = null; didShowMoreAppsEvent = null;
		}
	}

	public static class CBBinding
	{
		/// <summary>
		/// Does nothing in this stub, unlike the real plug-in, which starts Chartboost with this
		/// app id and signature before any interstitial can load.
		/// </summary>
		public static void init(string appId, string appSignature)
		{
		}

		public static void showInterstitial(string location)
		{
			CBManager.InterstitialFailed(location);
		}

		public static void cacheInterstitial(string location)
		{
			CBManager.InterstitialFailed(location);
		}
	}
}
