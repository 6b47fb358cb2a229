using UnityEngine;

public class boundbar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
	
	/// <summary>
	/// Fires for any collider entering this trigger; it only logs.
	/// </summary>
	void OnTriggerEnter(Collider other){
		
		Debug.Log("Happy");
		
	}
	
	
	
}
