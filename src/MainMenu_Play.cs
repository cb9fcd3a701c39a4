using UnityEngine;

public class MainMenu_Play : MonoBehaviour {
    public GameObject show;
    public GameObject hide;
	// Use this for initialization
	void Start () 
    {
        // Banner and interstitial are loaded here; OnClick and CarController later only call
        // ShowBannerAd.
        AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Bottom, true);
        AdmobAd.Instance().LoadInterstitialAd();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        show.SetActive(true);
        hide.SetActive(false);
        AdmobAd.Instance().ShowBannerAd();
    }
}
