// Stand-in for the Chartboost plug-in, a plain ad service: it prints the interstitial it would show.
// Its enums are the plug-in's own file in src/ChartboostSDK.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string name;

		CBLocation(string name) { this.name = name; }

		public override string ToString() => name;
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location) => cached.Add(location);

		// Shows only a location that was cached.
		public static void showInterstitial(CBLocation location)
		{
			if (cached.Contains(location)) Console.WriteLine("ad: chartboost interstitial shown at " + location);
		}
	}
}
