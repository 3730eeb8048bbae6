// Stand-in for the Tapjoy plug-in (offers and virtual currency): no server, no offer wall and no ads. TapjoyPlugin
// keeps the points balance here; Award and Spend change it and GetTapPoints answers it, each through its events,
// raised at once. A failure met while the game is handling that same failure is not reported again (the retry
// stays unanswered, like a request still on its way), so a handler that retries on failure does not loop.
using System;
using System.Collections.Generic;

public static class TapjoyPlugin
{
	#pragma warning disable CS0414 // some events are never raised here (no offer wall, no ads)
	public static event Action connectCallSucceeded;
	public static event Action connectCallFailed;
	public static event Action<int> getTapPointsSucceeded;
	public static event Action getTapPointsFailed;
	// Gives the balance after the spend, as Tapjoy does.
	public static event Action<int> spendTapPointsSucceeded;
	public static event Action spendTapPointsFailed;
	public static event Action awardTapPointsSucceeded;
	public static event Action awardTapPointsFailed;
	public static event Action<int> tapPointsEarned;
	public static event Action getFullScreenAdSucceeded;
	public static event Action getFullScreenAdFailed;
	public static event Action getDisplayAdSucceeded;
	public static event Action getDisplayAdFailed;
	public static event Action videoAdStarted;
	public static event Action videoAdFailed;
	public static event Action videoAdCompleted;
	// The view handlers take the game's own TapjoyViewType (TapjoyModel.cs), which this assembly cannot name.
	public static TapjoyViewEvent viewOpened = new TapjoyViewEvent();
	public static TapjoyViewEvent viewClosed = new TapjoyViewEvent();
	public static event Action showOffersFailed;
	#pragma warning restore CS0414

	static int points;
	static bool reportingSpendFailure, reportingAwardFailure;

	public static void EnableLogging(bool enable)
	{
	}

	public static void RequestTapjoyConnect(string appID, string secretKey)
	{
		if (connectCallSucceeded != null) connectCallSucceeded();
	}

	public static void RequestTapjoyConnect(string appID, string secretKey, Dictionary<string, string> flags)
	{
		RequestTapjoyConnect(appID, secretKey);
	}

	public static void ActionComplete(string actionID)
	{
	}

	public static void GetTapPoints()
	{
		if (getTapPointsSucceeded != null) getTapPointsSucceeded(points);
	}

	public static void AwardTapPoints(int amount)
	{
		if (amount < 0)
		{
			if (reportingAwardFailure || awardTapPointsFailed == null) return;
			reportingAwardFailure = true;
			try { awardTapPointsFailed(); }
			finally { reportingAwardFailure = false; }
			return;
		}
		points += amount;
		if (awardTapPointsSucceeded != null) awardTapPointsSucceeded();
	}

	// Fails when the amount is negative or more than the balance.
	public static void SpendTapPoints(int amount)
	{
		if (amount < 0 || amount > points)
		{
			if (reportingSpendFailure || spendTapPointsFailed == null) return;
			reportingSpendFailure = true;
			try { spendTapPointsFailed(); }
			finally { reportingSpendFailure = false; }
			return;
		}
		points -= amount;
		if (spendTapPointsSucceeded != null) spendTapPointsSucceeded(points);
	}

	public static void ShowDefaultEarnedCurrencyAlert()
	{
	}

	// No ad was fetched, so there is none to show.
	public static void ShowFullScreenAd()
	{
		if (getFullScreenAdFailed != null) getFullScreenAdFailed();
	}

	// No offer wall here.
	public static void ShowOffersWithCurrencyID(string currencyID, bool enableCurrencySelector)
	{
		if (showOffersFailed != null) showOffersFailed();
	}

	internal static void Reset()
	{
		points = 0;
		reportingSpendFailure = reportingAwardFailure = false;
		connectCallSucceeded = null; connectCallFailed = null;
		getTapPointsSucceeded = null; getTapPointsFailed = null;
		spendTapPointsSucceeded = null; spendTapPointsFailed = null;
		awardTapPointsSucceeded = null; awardTapPointsFailed = null;
		tapPointsEarned = null;
		getFullScreenAdSucceeded = null; getFullScreenAdFailed = null;
		getDisplayAdSucceeded = null; getDisplayAdFailed = null;
		videoAdStarted = null; videoAdFailed = null; videoAdCompleted = null;
		viewOpened = new TapjoyViewEvent(); viewClosed = new TapjoyViewEvent();
		showOffersFailed = null;
	}
}

// Stand-in only: holds handlers of the game's TapjoyViewType for TapjoyPlugin.viewOpened / viewClosed
// (`+=` and `-=` work as on an event). No view opens here, so they are never called.
public sealed class TapjoyViewEvent
{
	Delegate handlers;

	public static TapjoyViewEvent operator +(TapjoyViewEvent e, Delegate handler)
	{
		if (e == null) e = new TapjoyViewEvent();
		e.handlers = Delegate.Combine(e.handlers, handler);
		return e;
	}

	public static TapjoyViewEvent operator -(TapjoyViewEvent e, Delegate handler)
	{
		if (e != null) e.handlers = Delegate.Remove(e.handlers, handler);
		return e;
	}
}

// Named by the game's ITapjoyEvent callbacks; the game makes no Tapjoy events, so they hold nothing.
public class TapjoyEvent
{
}

public class TapjoyEventRequest
{
}
