// Stand-in for Unity Ads, a plain ad service: it prints what it would show.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static string gameId;

		public static bool isSupported => true;

		public static void Initialize(string id) => gameId = id;

		// Ready once initialised with a game id.
		public static bool IsReady() => !string.IsNullOrEmpty(gameId);

		public static void Show() => Console.WriteLine("ad: unity ad shown (" + gameId + ")");
	}
}
