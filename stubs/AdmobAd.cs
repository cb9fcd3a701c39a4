// Stand-in for the AdMob plug-in's AdmobAd: it shows no ad and prints one line "[ads] ..."
// when the banner's or the interstitial's state changes, not on repeated calls.
using System;

public class AdmobAd
{
    public enum BannerAdType { SmartBanner }
    public enum AdLayout { Bottom }

    internal static AdmobAd instance;
    string banner, interstitial;

    public static AdmobAd Instance() => instance ??= new AdmobAd();

    static void Change(ref string state, string ad, string to)
    {
        if (state != to) Console.WriteLine($"[ads] {ad} {state = to}");
    }

    public void LoadBannerAd(BannerAdType type, AdLayout layout, bool show) => Change(ref banner, "banner", "loaded");
    public void ShowBannerAd() => Change(ref banner, "banner", "shown");
    public void HideBannerAd() => Change(ref banner, "banner", "hidden");
    public void LoadInterstitialAd() => Change(ref interstitial, "interstitial", "loaded");
    public void ShowInterstitialAd() => Change(ref interstitial, "interstitial", "shown");
}
