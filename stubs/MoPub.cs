// A plain stand-in for the MoPub ad SDK, not the SDK: it shows no ad and prints a line for each call.
using System;

public enum MoPubAdPosition
{
    TopCenter
}

public static class MoPub
{
    public static void createBanner(string adUnitId, MoPubAdPosition position)
    {
        Console.WriteLine("MoPub createBanner " + adUnitId + " " + position + ": no ad shown");
    }

    public static void showBanner(bool show)
    {
        Console.WriteLine("MoPub showBanner " + show + ": no ad shown");
    }

    public static void requestInterstitialAd(string adUnitId, string keywords)
    {
        Console.WriteLine("MoPub requestInterstitialAd " + adUnitId + ": no ad shown");
    }
}
