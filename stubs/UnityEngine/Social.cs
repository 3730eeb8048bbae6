// Stand-in for Unity's Social API (UnityEngine): sign-in answers not signed in; each score report is recorded
// and answered not done.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class LocalUser
	{
		public void Authenticate(Action<bool> callback) { callback(false); }
	}

	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		// Stand-in only: every report, as (board, score).
		public static readonly List<KeyValuePair<string, long>> Reports = new List<KeyValuePair<string, long>>();
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Reports.Add(new KeyValuePair<string, long>(board, score));
			callback(false);
		}
	}
}
