// Stand-in for the Flurry analytics plug-in for Android: nothing is sent; each logged event is printed as
// "[flurry] NAME" followed by its parameters, if any, as "{key=value, ...}".
using System;
using System.Collections.Generic;
using System.Linq;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool initializeInTestMode, bool enableCrashReporting)
	{
	}

	public static void onEndSession()
	{
	}

	public static void logEvent(string eventName, bool isTimed)
	{
		logEvent(eventName, null, isTimed);
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		logEvent(eventName, parameters, false);
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		string line = "[flurry] " + eventName;
		if (parameters != null && parameters.Count > 0)
			line += " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}";
		Console.WriteLine(line);
	}
}
