/*
 * Calls game scripts directly rather than through the program: each test makes its own objects
 * after Engine.Begin and calls their methods, or sets Input by hand and runs frames. Tests in the
 * assembly run one at a time because they share static state: Screen, Input, Console, the proxy
 * and the preferences file named by the environment variable.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	public ScriptTests()
	{
		// A new file for each test, so values saved by earlier tests are never read.
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.GetTempFileName());
		Engine.Begin(n => { }, 0);
	}

	/// <summary>
	/// Each call adds a new gameKing, so a second one in the same test shows what the first one
	/// saved.
	/// </summary>
	static gameKing King()
	{
		return new GameObject("gameManagerCNTRL").AddComponent<gameKing>();
	}

	[Fact]
	public void GameKingKeepsTheBetterRatingAndReadsBackWhatWasSaved()
	{
		gameKing king = King();
		Assert.Equal(1, king.tracksUnlocked);
		king.gameLevel = 9;
		king.starsTotal = 3;
		// Saving 3 stars and then 1 still leaves 3 saved: the better rating wins.
		king.saveValues();
		king.starsTotal = 1;
		king.saveValues();
		// For level 9 this gives 3, one more than 9 - 7 = 2, so the next track opens.
		king.gelLevelsOpened();
		king.improved = true;
		// With improved set, 8500 is saved as the game score.
		king.scoreHolder = 8500;
		king.setGameScoreValues();
		king.SetVariablesStat();

		gameKing again = King();
		Assert.Equal(3, again.star_B);
		Assert.Equal(0, again.star_A);
		Assert.Equal(3, again.tracksUnlocked);
		Assert.Equal(8500, again.gameScore);
		Assert.Equal(9, again.gameLevel);
		// levelNext comes from the saved game level, 9.
		again.SetGameLevelLoad();
		Assert.Equal(9, again.levelNext);
	}

	[Fact]
	public void GameKingOpensNoLevelPastTwentyAndKeepsTheScoreUnlessImproved()
	{
		gameKing king = King();
		king.gameLevel = 27;
		king.gelLevelsOpened();
		// Level 27 would give 21; the count is held to 20.
		Assert.Equal(20, king.tracksUnlocked);
		king.gameScore = 900;
		king.scoreHolder = 500;
		king.improved = false;
		// With improved false, the score stays 900 and nothing is saved, so a new gameKing reads
		// 0.
		king.setGameScoreValues();
		Assert.Equal(900, king.gameScore);
		Assert.Equal(0, King().gameScore);
	}

	[Fact]
	public void TextureGuiSetAnchorShiftsByTheTextureAndNotWithoutOne()
	{
		TextureGUI gui = new TextureGUI { anchorPoint = TextureGUI.Point.BottomRight, offset = new Vector2(100, 100) };
		// With no texture, the anchor shift is skipped and the offset stays as it was.
		gui.setAnchor();
		Assert.Equal(new Vector2(100, 100), gui.offset);
		gui.texture = new Texture2D(64, 32, TextureFormat.ARGB32, false);
		gui.setAnchor();
		// BottomRight shifts by the texture size: 100 - 64 = 36 and 100 - 32 = 68.
		Assert.Equal(new Vector2(36, 68), gui.offset);
	}

	[Fact]
	public void TextureAnchorUpdatePutsTheOffsetAtItsScreenPoint()
	{
		TextureAnchor anchor = new TextureAnchor { anchorPoint = TextureAnchor.Point.Center, offset = new Vector2(5, 5) };
		// A width of 1025 gives a centre x of 512, half of it rounded down; the width is set back
		// to 1280 at once because Screen is shared.
		Screen.width = 1025;
		anchor.update();
		Screen.width = 1280;
		// The anchor point replaces the offset rather than adding to it, so 5,5 is gone; y 400 is
		// half the 800-pixel height.
		Assert.Equal(new Vector2(512, 400), anchor.offset);
		anchor.anchorPoint = TextureAnchor.Point.BottomLeft;
		anchor.update();
		// BottomLeft gives y 800, the screen height, because GUI space starts at the top-left.
		Assert.Equal(new Vector2(0, 800), anchor.offset);
	}

	[Fact]
	public void JoystickTakesAFingerOnTheKnobFollowsItInRangeAndLetsGo()
	{
		Joystick stick = new GameObject("joystick").AddComponent<Joystick>();
		// A press at 400,400 is off the knob and is not taken.
		Input.SetMouse(new Vector3(400, 400), true);
		Engine.Frame();
		Assert.False(stick.IsFingerDown());
		// This release frame makes the next press count as new, since GetMouseButtonDown compares
		// with the state EndFrame kept.
		Input.SetMouse(new Vector3(400, 400), false);
		Engine.Frame();
		Input.SetMouse(new Vector3(100, 100), true);
		Engine.Frame();
		Input.SetMouse(new Vector3(300, 100), true);
		Engine.Frame();
		Assert.True(stick.IsFingerDown());
		// The finger moved 200 pixels right, yet guiXval reads 100; guiYval reads 50 with no
		// vertical move.
		Assert.Equal(100, stick.guiXval);
		Assert.Equal(50, stick.guiYval);
		Input.SetMouse(new Vector3(300, 100), false);
		Engine.Frame();
		Assert.False(stick.IsFingerDown());
		// After the release, guiXval reads 50, the value guiYval kept while it was not moved.
		Assert.Equal(50, stick.guiXval);
	}
}
