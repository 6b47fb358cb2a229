// A stand-in for the AdMob plug-in: no network; it prints what it would show with the unit id it was last given.
using UnityEngine;

public class AdmobAd
{
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { BottomLeft }

	static AdmobAd instance;
	string unitId;
	public bool bannerShown;

	public static AdmobAd Instance()
	{
		if (instance == null) instance = new AdmobAd();
		return instance;
	}

	public void Init(string adUnitId) { unitId = adUnitId; }
	public void LoadInterstitialAd() { Debug.Log("AdMob interstitial " + unitId); }

	public void LoadBannerAd(BannerAdType type, AdLayout layout)
	{
		bannerShown = true;
		Debug.Log("AdMob banner " + unitId + " " + type + " " + layout);
	}

	public void DestroyBannerAd()
	{
		if (bannerShown) Debug.Log("AdMob banner removed");
		bannerShown = false;
	}
}
