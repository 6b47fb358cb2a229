using UnityEngine;

/// <summary>
/// A touch joystick. Its 100-pixel knob rests at restPosition; a press inside the knob puts the
/// finger down and the knob follows it within range of its rest, and on release it goes back.
/// guiXval and guiYval are the knob's lower-left corner in screen pixels, y up.
/// </summary>
public class Joystick : MonoBehaviour {
	
	public Vector2 restPosition = new Vector2(50, 50);
	public float range = 50;
	public float guiXval;
	public float guiYval;
	private bool fingerDown;
	
	void Awake () {
		guiXval = restPosition.x;
		guiYval = restPosition.y;
	}
	
	void Update () {
		Vector3 finger = Input.mousePosition;
		if (Input.GetMouseButtonDown(0) && finger.x >= guiXval && finger.x <= guiXval + 100 && finger.y >= guiYval && finger.y <= guiYval + 100)
			fingerDown = true;
		if (!Input.GetMouseButton(0))
			fingerDown = false;
		
		Vector3 move = Vector3.zero;
		if (fingerDown) {
			move = finger - new Vector3(restPosition.x + 50, restPosition.y + 50, 0);
			if (move.magnitude > range)
				move = move.normalized * range;
		}
		guiXval = restPosition.x + move.x;
		guiYval = restPosition.y + move.y;
	}
	
	public bool IsFingerDown () {
		return fingerDown;
	}
}
