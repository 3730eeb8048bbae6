// Stand-in only (no plug-in has it): puts the plug-in stand-ins back to their first state for a fresh start, as
// Engine.Reset does for the engine: the Tapjoy balance to 0, no owned purchases, and no handlers on their events
// (the scene's objects are dropped without OnDisable, so their handlers would otherwise stay subscribed).
public static class PluginStandIns
{
	public static void Reset()
	{
		TapjoyPlugin.Reset();
		Chartboost.CBManager.Reset();
		AdMobAndroidManager.Reset();
		GoogleIABManager.Reset();
	}
}
