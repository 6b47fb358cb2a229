/*
 * Fetches a house banner at startup, shows it as an NGUI UITexture, and opens a link when it is
 * clicked. Start renames the fourth ancestor to "housead" and starts loadbanner. loadbanner
 * requests ad info, splits the reply on "-vg-", keeps part 1 as the click URL and downloads part 2
 * into tempmat. OnClick runs makeclick, which does nothing until a successful load has set
 * bannerurl.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


[AddComponentMenu("NGUI/Interaction/Button")]

public class houseadnew : MonoBehaviour {

	//ad space id na database -------------
	private string bannerid = "YOUR_AD_SPACE_ID";

	//variables
	public int bwidth = 200;
	public int bheight = 166;
	//-------------------------------------
	
	//ad location
	public float bxp = 0.75f;
	public float byp = 0.4f;
	//---------------------


	public int timer;
	public bool destroyads;

	private Texture2D bannerimg;
	private string bannerurl;
	private bool loadedinfo;



	//-------
	private float ratioscale;
	private float newObjectWidth;
	private float newObjectHeight;
	
	
	//---------------------------------
	public static UIButton current;
	public Material tempmat;


	// Use this for initialization
	
	void Start () {
		
		//---------------
		
		gameObject.transform.parent.transform.parent.transform.parent.transform.parent.name = "housead";
		
		
		StartCoroutine (loadbanner());
		//---------------
	}
	
	//-------------------------
	void OnClick ()
    {	
		print ("click");
		StartCoroutine(makeclick());
    }

	//--------------------------
	IEnumerator loadbanner(){
		
		print (" loadhttp://jalberex.welbevel.com/md.request.php?s=" + bannerid + "&o=YOUR_CLIENT_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
        WWW www = new WWW ("http://jalberex.welbevel.com/md.request.php?s=" + bannerid + "&o=YOUR_CLIENT_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		
		yield return www;
		string[] arr = www.text.Split(new string[] { "-vg-" }, StringSplitOptions.None);
		// The reply must split into at least three parts, and parts 1 and 2 must both be absolute
		// http or https URIs. Otherwise the coroutine ends with bannerurl null and no texture
		// added.
		if (arr.Length < 3 || !HasScheme(arr[1], "http", "https") || !HasScheme(arr[2], "http", "https")) {
			yield break;
		}
		
		bannerurl = arr[1];
		www = new WWW(arr[2]);
		
		bannerimg = new Texture2D(300,250,TextureFormat.ARGB32, false);
		yield return www;
		www.LoadImageIntoTexture(bannerimg);
		
		print ("start " + Screen.width);
		float ratioscale = 1;
		newObjectWidth =  bwidth;
		newObjectHeight =  bheight;
		
		// Integer division, so on screens smaller than 800x600 both factors are zero.
		Vector3 scale = new Vector3(Screen.width/800, Screen.height/600, 1.0F);
		
		loadedinfo = true;
		
		print("loadbanner");
		gameObject.AddComponent(typeof(UITexture));
		// This writes to the tempmat material itself, which must be assigned in the inspector, and
		// then hands it to the UITexture added just above.
		tempmat.mainTexture = bannerimg;
		gameObject.GetComponent<UITexture>().material = tempmat;
		gameObject.GetComponent<UITexture>().shader = null;
		
	}
	
	//===========================
	IEnumerator makeclick(){
		
		if (!HasScheme(bannerurl, "http", "https")) {
			yield break;
		}
		// "&givelink=1" is appended to the stored click URL. The trimmed response is opened only
		// if it parses as an absolute http, https or market URI.
		WWW www = new WWW (bannerurl + "&givelink=1");
        yield return www;
		if (HasScheme(www.text, "http", "https", "market")) {
			Application.OpenURL(www.text.Trim()); 
		}
		
	}

	/// <summary>
	/// Trims the input, requires an absolute URI and checks its lowercased scheme against the list.
	/// Null or relative input returns false.
	/// </summary>
	private static bool HasScheme(string url, params string[] schemes){
		Uri uri;
		if (url == null || !Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)) {
			return false;
		}
		return Array.IndexOf(schemes, uri.Scheme.ToLowerInvariant()) >= 0;
	}

   // 	====================================
	
	void OnDestroy () {
     
			print ("bye ads");
	
	}
}
