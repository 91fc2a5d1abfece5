// Stand-in for the ad SDK, not the SDK: no ad is fetched or shown; each call prints itself.
using System;

public static class StartAppWrapper
{
	public static void loadAd() => Console.WriteLine("StartAppWrapper.loadAd");
	public static void showAd() => Console.WriteLine("StartAppWrapper.showAd");
}
