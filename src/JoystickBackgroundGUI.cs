/*
 * Each frame places a background texture beside the joystick on textureTop, shows it up or down by
 * whether this object's Joystick reports a finger down, and draws it in OnGUI centred on the
 * summed offsets.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
[RequireComponent(typeof(Joystick))]

public class JoystickBackgroundGUI : MonoBehaviour {
	public GameObject textureTop;  
	public SwitchGUI background = new SwitchGUI();
	public TextureAnchor location = new TextureAnchor();
		
	float GUIalpha = 1f;
	int countNum;
	
	private Joystick joystick;
	public GUIStyle noGuiStyle;
	
	public virtual void Awake(){
		joystick = GetComponent(typeof(Joystick)) as Joystick;
	}
	
	public virtual void Update () { 
		// Y is negated, so guiXval 100 and guiYval 20 give offset (150, -70).
		background.offset.x = (textureTop.GetComponent(typeof(Joystick)) as Joystick).guiXval+50;
		background.offset.y = -(textureTop.GetComponent(typeof(Joystick)) as Joystick).guiYval-50;
		
		if(joystick.IsFingerDown())
			background.up();
		else
			background.down();
		
		if (background.texture!=null)
			location.update();
	}
	
	public virtual void OnGUI() {  
		Color guiColor = GUI.color;
		guiColor.a = GUIalpha;
		GUI.color = guiColor;
		if (background.texture == null)
			return;
			// Subtracting half the size centres the box; integer halves drop the odd pixel.
			GUI.Box(new Rect(location.offset.x+background.offset.x-background.texture.width/2,location.offset.y+background.offset.y-background.texture.height/2, background.texture.width, background.texture.height), background.texture,noGuiStyle);
	}
}
