using UnityEngine;

/// <summary>
/// The player's gun. shotFired turns true on the frame the player fires; animalAnimations reads and
/// clears it.
/// </summary>
public class Gun : MonoBehaviour {
	
	public bool shotFired;
	
	// A touch comes in as mouse button 0, as Unity simulates the mouse with touches.
	void Update () {
		if (Input.GetMouseButtonDown(0))
			shotFired = true;
	}
}
