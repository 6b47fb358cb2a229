using UnityEngine;

/// <summary>
/// A TextureGUI that switches its texture: up() shows upTexture, down() shows downTexture. While
/// the shown one is null nothing is drawn.
/// </summary>
[System.Serializable]
public class SwitchGUI : TextureGUI {
	public Texture upTexture;
	public Texture downTexture;
	
	public virtual void up () {
		texture = upTexture;
	}
	
	public virtual void down () {
		texture = downTexture;
	}
}
