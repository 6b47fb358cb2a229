/*
 * On each left-button press, raycasts from the mouse through the "UICamera" camera. If the hit
 * object is named "more_btn", calls more_games_fun, which opens a store search link and falls back
 * to a web link if OpenURL throws.
 */
using UnityEngine;

public class more_games : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	
	}
	

	// Update is called once per frame
	void Update () {
		
		Camera guiCam = GameObject.Find ("UICamera").camera;
		RaycastHit hit;
		
		Ray ray = guiCam.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
		{	
			if (hit.transform.name == "more_btn"){
				
					more_games_fun();
				
			}

		}
	
	}
		//-----------------------------------------------------------------------------

		public void more_games_fun(){
		
		try
		{
		Application.OpenURL("market://search?q=pub:JalbeRex");  
		}
		catch
		{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=JalbeRex");  
		}
		
		
		
		}
}
