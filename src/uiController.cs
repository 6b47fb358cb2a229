using UnityEngine;

public class uiController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		
	
	
	}
	
	// Update is called once per frame
	void Update () {
		
		}
	
	/// <summary>
	/// Not called from this class; it only logs, so it can be removed if nothing else invokes it by
	/// name.
	/// </summary>
	private void testMe(){
			
			Debug.Log("I Work Good");
		
	}
	
	private void testMeB(){
			
			Debug.Log("I Work Good Again");
		
	}
	
	
}
