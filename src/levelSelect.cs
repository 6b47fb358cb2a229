/*
 * Draws a level-selection grid with Unity's immediate-mode GUI, scaled from a 1280x800 layout to
 * the current screen. Start reads the unlocked-track count and twenty per-level star values from
 * the gameKing component under the gameManagerCNTRL object. On each OnGUI pass, three buttons
 * choose a page offset, and then up to eight level slots are drawn. Unlocked slots get an image
 * chosen by their star value, and locked slots get a placeholder with a label. Pressing an
 * unlocked slot writes the level and next-scene values into gameKing, calls SetVariablesStat, then
 * loads scene 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class levelSelect : MonoBehaviour
{
	/// <summary>
	/// Number of four-slot rows drawn on the current page: 2 for the first two pages and 1 for the
	/// third.
	/// </summary>
	int rowCount = 2;
	
	/// <summary>
	/// Layout size that all the hard-coded Rects are written in. OnGUI divides the screen size by
	/// it to get the GUI scale.
	/// </summary>
	float native_width = 1280;
	float native_height = 800;
	
	public GUISkin thisOrangeGUISkin;
	public Texture2D levelStarA;
	public Texture2D levelStarB;
	public Texture2D levelStarC;
	public Texture2D levelNB;
	public Texture2D levelAbsent;
	public Texture2D nextB;
	public Texture2D prevB;
	public Texture2D three;
	int loadtime;
	public float rx;
	public int levels = 2;
	public int k;
	/// <summary>
	/// Star values in level order: level k reads index k-1. Twenty entries are filled, so k may not
	/// exceed 20.
	/// </summary>
	public List<int> arrayOfInts;
	public float  ry;
		
	public GameObject gameManager;
		
	public string[] test;
	/// <summary>
	/// Page offset: the first slot drawn on the page shows level tester+1.
	/// </summary>
	public int tester;
	
	float spacing;
				

	void Start ()
	{
		gameManager = GameObject.Find("gameManagerCNTRL").gameObject;
		// Levels numbered up to this count are drawn as unlocked slots. Any higher numbers get the
		// placeholder.
		levels = gameManager.GetComponentInChildren<gameKing>().tracksUnlocked;
		
		arrayOfInts = new List<int>();
		
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_A);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_B);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_C);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_D);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_E);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_F);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_G);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_H);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_I);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_J);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_K);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_L);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_M);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_N);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_O);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_P);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_Q);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_R);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_S);
		arrayOfInts.Add(gameManager.GetComponentInChildren<gameKing>().star_T);
	}
	
	
	void Update ()
	{
		
	}
		
	void OnGUI()
	{
				
		// For example, on a 1920x1200 screen rx = ry = 1.5, so a 90-pixel button is drawn 135
		// pixels wide.
		rx = Screen.width / native_width;
        ry = Screen.height / native_height;
        
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1)); 
			
		GUI.skin = thisOrangeGUISkin;
		
		
		GUILayout.BeginVertical();
		
		if (GUI.RepeatButton(new Rect(450, 650, 90, 90),nextB))
		{
			tester = 0;
			rowCount = 2;
		}
		if (GUI.RepeatButton(new Rect(600, 650, 90, 90),prevB))
		{
			tester = 8;
			rowCount = 2;
		}
		if (GUI.RepeatButton(new Rect(750, 650, 90, 90),three))
		{
			tester = 16;
			rowCount = 1;
		}
				
		// Starts the level counter at the page offset. It is incremented before each slot is
		// drawn, so the first slot is offset+1.
		k = tester;
		
		// With tester 8 and two rows, k runs 9 to 16. Slot x is 220*j, giving 220, 440, 660 and
		// 880, and row y is 190*i minus spacing, giving 140 and 380.
		for (int i = 1; i <=rowCount; i++)
		{
			for(int j = 1; j <=4; j++)
			{
				// Lifts only the first row by 50, so the two rows are 240 apart instead of 190.
				if (i == 1)
				{
					spacing = 50;
				}
				else
				{
					spacing = 0;
				}
				
				k++;
				
				if (k <= levels)
				{
					
					// Star value 0 shows levelNB; 1, 2 and 3 show levelStarA, B and C. Any other
					// value draws no button for that slot.
					if (arrayOfInts[k-1] == 0)
					{
						if (GUI.RepeatButton(new Rect( (220 * j), ((190 * i) - spacing), 175, 222),levelNB))
						{
							loadtime = 1;
							gameManager.GetComponentInChildren<gameKing>().levelNext = 4;
							// Stored level number is offset by 7 from the on-screen slot number,
							// so slot 1 becomes level 8.
							gameManager.GetComponentInChildren<gameKing>().gameLevel = (k + 7);
							gameManager.GetComponentInChildren<gameKing>().SetVariablesStat();
							// SetVariablesStat runs before the scene change so gameKing holds the
							// chosen level when scene 2 starts.
							Application.LoadLevel(2);
						}
					}
					else if (arrayOfInts[k-1] == 1)
					{
						if (GUI.RepeatButton(new Rect( (220 * j), ((190 * i) - spacing), 175, 222),levelStarA))
						{
							loadtime = 1;
							gameManager.GetComponentInChildren<gameKing>().levelNext = 4;
							gameManager.GetComponentInChildren<gameKing>().gameLevel = (k + 7);
							gameManager.GetComponentInChildren<gameKing>().SetVariablesStat();
							Application.LoadLevel(2);
						}
					}
						
					else if (arrayOfInts[k-1] == 2)
					{
						if (GUI.RepeatButton(new Rect( (220 * j), ((190 * i) - spacing), 175, 222),levelStarB))
						{
							loadtime = 1;
							gameManager.GetComponentInChildren<gameKing>().levelNext = 4;
							gameManager.GetComponentInChildren<gameKing>().gameLevel = (k + 7);
							gameManager.GetComponentInChildren<gameKing>().SetVariablesStat();
							Application.LoadLevel(2);
						}
					}
					
					if (arrayOfInts[k-1] == 3)
					{
						if (GUI.RepeatButton(new Rect( (220 * j), ((190 * i) - spacing), 175, 222),levelStarC))
						{
							loadtime = 1;
							gameManager.GetComponentInChildren<gameKing>().levelNext = 4;
							gameManager.GetComponentInChildren<gameKing>().gameLevel = (k + 7);
							gameManager.GetComponentInChildren<gameKing>().SetVariablesStat();
							Application.LoadLevel(2);
						}
					}
						
					
				}
				else
				{
											
					// Locked slot: the button result is ignored, so pressing it does nothing.
					GUI.RepeatButton(new Rect( (220 * j), ((190 * i) - spacing), 175, 222),levelAbsent);
					GUI.Label(new Rect( ((156 + 60) * j), ((190 * i) - spacing), 175, 222), "Level:" + k);
				}
					
								
			}
		}
		
		GUILayout.EndVertical();
		
	}//End OnGUI
	
}
