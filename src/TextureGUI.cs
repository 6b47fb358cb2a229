/*
 * Shifts a texture's screen offset so the chosen anchor corner or centre of the texture sits at
 * the offset given.
 */
using UnityEngine;

[System.Serializable]
public class TextureGUI {
	public Texture texture;
	public Vector2 offset;
	public float abid;
	[System.Serializable]
	public enum Point{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Center,
	}
	Vector2 originalOffset;
	public Point anchorPoint= Point.TopLeft;
	
	public virtual void setAnchor(){
		// Each call re-reads the current offset, so a second call shifts it again.
		originalOffset = offset;
		if(texture){
			switch(anchorPoint){
				case Point.TopLeft:
					return;
				case Point.TopRight:
					offset.x = originalOffset.x-texture.width;
					break;
				case Point.BottomLeft:
					offset.y = originalOffset.y-texture.height;
					break;
				case Point.BottomRight:
					offset.x = originalOffset.x-texture.width;
					offset.y = originalOffset.y-texture.height;
					break;
				case Point.Center:
					// Example: a 128x64 texture at (200, 100) moves to (136, 68).
					offset.x = originalOffset.x-texture.width/2;
					offset.y = originalOffset.y-texture.height/2;
					break;
			}
		}
	}
}
