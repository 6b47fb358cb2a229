/*
 * Draws an immediate-mode test panel of six buttons in two columns. The left column spawns the
 * "housead" and "housead_more_btn" prefabs from Resources, or destroys objects with those names.
 * The right column sends AdmobAd interstitial and banner requests, and removes the banner.
 */
using UnityEngine;

public class ads_inhouse_more : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
	
		
		if (GUI.Button(new Rect(10, 10, 150, 100), "inHouse")){
			
		Object.Instantiate(Resources.Load("housead"));	
			
		}
		
		if (GUI.Button(new Rect(10, 110, 150, 100), "inHouse / more btn")){
			
		Object.Instantiate(Resources.Load("housead_more_btn"));	
			
		}
		
		// GameObject.Find returns a single active object per name, so each press removes at most
		// one of each ad. The "housead" name is set at runtime by houseadnew's Start.
		if (GUI.Button(new Rect(10, 210, 150, 100), "destroy inhouse")){
			
			//--- an example
			Object.Destroy(GameObject.Find("housead"));	
			Object.Destroy(GameObject.Find("housead_more_btn"));
		}
		
		if (GUI.Button(new Rect(160, 10, 150, 100), "Admob Int")){
			
			// Each ad button calls Init with its own unit id right before its load request.
			AdmobAd.Instance().Init("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
			AdmobAd.Instance().LoadInterstitialAd();
		
		}
		
		if (GUI.Button(new Rect(160, 110, 150, 100), "Banner Ad")){
			
			AdmobAd.Instance().Init("YOUR_ADMOB_BANNER_UNIT_ID");
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.BottomLeft);
		
		}
		
		if (GUI.Button(new Rect(160, 210, 150, 100), "Destroy banner")){
			
		AdmobAd.Instance().DestroyBannerAd();	
		
		}
		
	}
}
