/*
 * On each left-button press, casts a ray from the mouse through the "UICamera" camera. If it hits
 * an object named "more_games", opens a store search link, falling back to a web link if OpenURL
 * throws.
 */
using UnityEngine;

public class more_btn : MonoBehaviour {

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
			if (hit.transform.name == "more_games"){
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
		
	}
}
