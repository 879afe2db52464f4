// Stand-in for the ConsoliAds SDK: no ad network here, an ad "shows" by printing its slot.
using System;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();

    public void ShowBanner(int slot) => Console.WriteLine("[ad] banner " + slot);
    public void ShowInterstitial(int slot) => Console.WriteLine("[ad] interstitial " + slot);
}
