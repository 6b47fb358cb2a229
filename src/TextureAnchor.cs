/*
 * Turns the chosen anchor point into a pixel offset from the current screen size. The offset
 * changes only inside update, so it must be called again after the screen is resized.
 */
using UnityEngine;
[System.Serializable()]
public class TextureAnchor{
	
	[System.Serializable()]
	public enum Point {TopLeft, TopRight, BottomLeft, BottomRight, Center};
	public Point anchorPoint;
	public Vector2 offset;
	
	public TextureAnchor(){
		anchorPoint = Point.TopLeft;
	}
	
	public virtual void update(){
		
		Debug.Log(offset);
		
		// Y grows downward here: TopLeft is (0,0), so both bottom anchors use Screen.height.
		switch (anchorPoint){
		
			case Point.TopLeft:
				offset = new Vector2(0,0);
				break;
			
			case Point.TopRight:
				offset = new Vector2(Screen.width, 0);
				break;
			
			case Point.BottomLeft:
				offset = new Vector2(0, Screen.height);
				break;
			
			case Point.BottomRight:
				offset = new Vector2(Screen.width, Screen.height);
				break;
			
			case Point.Center:
				// This is integer division, so a width of 1025 gives 512.
				offset = new Vector2(Screen.width/2,Screen.height/2);
				break;
		}
	}
}
