// Stand-in for the ad and analytics helper (MRUtilities): it shows no ad and sends nothing; each
// call prints one line instead.
using System;

public class MRUtilities
{
    public static readonly MRUtilities Instance = new MRUtilities();

    public void LogScreen(string screen)
    {
        Console.WriteLine("analytics screen: " + screen);
    }

    public void LogEvent(string category, string action, string label)
    {
        Console.WriteLine("analytics event: " + category + " / " + action + " / " + label);
    }

    public void HideCrossPromoBanner()
    {
        Console.WriteLine("ad: cross-promo banner hidden");
    }

    public void ShowInterstitialAd(bool show)
    {
        Console.WriteLine("ad: interstitial not shown");
    }
}
