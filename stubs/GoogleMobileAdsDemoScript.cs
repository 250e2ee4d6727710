// Stand-in for the mobile ads service: no network, each request and showing is a printed line.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public BannerView bannerView;

    public void RequestBanner() { bannerView = new BannerView(); }

    public void RequestInterstitial() { print("Interstitial requested"); }

    public void ShowInterstitial() { print("Interstitial shown"); }
}

public class BannerView
{
    public bool shown;

    public void Show()
    {
        shown = true;
        Debug.Log("Banner shown");
    }

    public void Hide()
    {
        shown = false;
        Debug.Log("Banner hidden");
    }
}
