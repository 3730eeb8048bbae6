// Stand-in for the AdMob plug-in for Android (banner and interstitial ads): there is no ad, so creating a banner
// or requesting an interstitial reports at once that none was received, and no interstitial is ever ready. An
// interstitial requested while the game is handling that failure is not answered again (it stays on its way), so
// a handler that asks again on failure does not loop.
using System;

public enum AdMobAndroidAd
{
	SMART_BANNER,
}

public enum AdMobAdPlacement
{
	TopCenter,
}

public static class AdMobAndroid
{
	public static void init(string publisherId)
	{
	}

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		AdMobAndroidManager.BannerFailed("no ad to show");
	}

	public static void hideBanner(bool shouldHide)
	{
	}

	public static void destroyBanner()
	{
	}

	public static void requestInterstital(string interstitialUnitId)
	{
		AdMobAndroidManager.InterstitialFailed("no ad to show");
	}

	public static bool isInterstitalReady()
	{
		return false;
	}

	public static void displayInterstital()
	{
	}
}

public static class AdMobAndroidManager
{
	#pragma warning disable CS0414 // no ad is ever received here
	public static event Action<string> failedToReceiveAdEvent;
	public static event Action receivedAdEvent;
	public static event Action<string> interstitialFailedToReceiveAdEvent;
	public static event Action interstitialReceivedAdEvent;
	#pragma warning restore CS0414

	static bool reportingInterstitialFailure;

	internal static void BannerFailed(string error)
	{
		if (failedToReceiveAdEvent != null) failedToReceiveAdEvent(error);
	}

	internal static void InterstitialFailed(string error)
	{
		if (reportingInterstitialFailure || interstitialFailedToReceiveAdEvent == null) return;
		reportingInterstitialFailure = true;
		try { interstitialFailedToReceiveAdEvent(error); }
		finally { reportingInterstitialFailure = false; }
	}

	internal static void Reset()
	{
		reportingInterstitialFailure = false;
		failedToReceiveAdEvent = null; receivedAdEvent = null;
		interstitialFailedToReceiveAdEvent = null; interstitialReceivedAdEvent = null;
	}
}
