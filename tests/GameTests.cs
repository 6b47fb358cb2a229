/*
 * Drives the whole game through Program.Command. Each test restarts the program, moves through
 * scenes by sending messages, clicking and running frames, then reads the loaded level, GUIText
 * texts, saved preferences and printed output. A frame is 0.05 s, so frame counts are times: 20
 * frames make one second. Output captures Console, where Debug.Log and OpenURL print.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The whole game through the example's scenes and commands, as the program runs it.
public class GameTests
{
	/// <summary>
	/// Each test gets its own empty temporary file; an empty file reads as no keys, so every
	/// preference starts at its default.
	/// </summary>
	public GameTests()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.GetTempFileName());
	}

	static void Run(params string[] commands)
	{
		foreach (string c in commands) Program.Command(c);
	}

	static gameKing King() { return GameObject.Find("gameManagerCNTRL").GetComponent<gameKing>(); }
	static string Text(string name) { return GameObject.Find(name).guiText.text; }
	static Transform Animal() { return GameObject.Find("Animal").transform; }

	// Starts the program with that scene saved as the game level and continues it from the menu.
	static void Play(int scene)
	{
		// Saved before Start so the game reads them; scene - 7 opens the tracks up to that scene,
		// so Play(12) saves 5.
		PlayerPrefs.SetInt("gameLevel", scene);
		PlayerPrefs.SetInt("tracksUnlocked", scene - 7);
		Program.Start();
		// Two frames reach the menu, and four more load the continued scene.
		Run("frames 2", "send continue playgame", "frames 4");
		Assert.Equal(scene, Application.loadedLevel);
	}

	// What the commands print.
	internal static string Output(params string[] commands)
	{
		// Console.Out is swapped and restored in finally, so a command that throws cannot leave
		// output captured.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { Run(commands); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	[Fact]
	public void StartShowsTheSavedScoreOnTheMenuAndQuitEnds()
	{
		PlayerPrefs.SetInt("gameScore", 1234);
		Program.Start();
		Run("frames 2");
		// Level 1 is the menu the program opens first.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("Score: 1234", Text("scorerT"));
		Run("send quit playgame", "frames 1");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PlayAndAnOpenTileReachTheBriefingAndStartTheLevelWhileALockedTileStays()
	{
		Program.Start();
		// Fresh preferences open one track, so the click at 520 550 hits a locked tile and scene 3
		// stays. The click at 300 550 opens the briefing, scene 4, with game level 8.
		Run("frames 2", "send play playgame", "frames 3", "click 520 550", "frames 2");
		Assert.Equal(3, Application.loadedLevel);
		Run("click 300 550", "frames 3");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(8, King().gameLevel);
		Run("send start playgame", "frames 4");
		Assert.Equal(8, Application.loadedLevel);
	}

	[Fact]
	public void ContinueStartsTheSavedLevel()
	{
		Play(12);
	}

	/// <summary>
	/// Each row gives the scene, its commands joined by semicolons and the expected loss code; 1800
	/// frames are 90 seconds and 150 frames are 7.5 seconds.
	/// </summary>
	[Theory]
	[InlineData(8, "set levelCNTRL longDist 150", 1)]
	[InlineData(8, "click 600 400;frames 150", 2)]
	[InlineData(8, "frames 1800", 3)]
	[InlineData(8, "set levelCNTRL scorer 51;click 600 400;frames 5", 4)]
	[InlineData(9, "click 600 400;frames 150", 5)]
	[InlineData(9, "set levelCNTRL closeDist 200", 7)]
	public void EachLossGivesItsCodeAndOpensTheLostScene(int scene, string commands, int code)
	{
		Play(scene);
		Run(commands.Split(';'));
		// Two more frames let the lost scene, level 6, load.
		Run("frames 2");
		Assert.Equal(code, King().readLostCode);
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void AShotCostsFiftyPointsEachSecond()
	{
		Play(8);
		// Twenty frames of 0.05 s are one second after the shot.
		Run("click 600 400", "frames 20");
		Assert.Equal("Score: 1400", Text("scorer"));
	}

	[Fact]
	public void AKillWinsSavesTheRatingOpensTheNextLevelAndTheMenuShowsTheScore()
	{
		Play(8);
		// The level score is read after the first kill message and before the second message
		// completes the win, so it can be compared with the menu after the restart.
		Run("set Animal charnotDead false", "set shotVersion text 1", "set killedVersion text 1", "frames 2");
		int score = King().levelScore;
		Run("set killedVersion text 2", "frames 2");
		Assert.Equal(7, Application.loadedLevel);
		// Two stars are saved under star_A, and the unlocked tracks rise from 1 to 2, which opens
		// the next level.
		Assert.Equal(2, King().starsTotal);
		Assert.Equal(2, PlayerPrefs.GetInt("star_A", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("tracksUnlocked", 0));
		Program.Start();
		Run("frames 2");
		Assert.Equal("Score: " + score, Text("scorerT"));
	}

	[Fact]
	public void TheDualLevelCountsItsAnimalsDownToTheWin()
	{
		// Level 10 has two animals: the counter drops by one for each kill, and killedVersion
		// turns to 1 only when the counter reaches 0.
		Play(10);
		Run("set Animal charnotDead false", "frames 2");
		Assert.Equal("1", Text("counter"));
		Assert.Equal("0", Text("killedVersion"));
		Run("set Animal2 charnotDead false", "frames 3");
		Assert.Equal("0", Text("counter"));
		Assert.Equal("1", Text("killedVersion"));
	}

	[Fact]
	public void TheAnimalPatrolsFleesWhenShotAndChargesWhenAggressive()
	{
		Play(8);
		// 100 frames are five seconds of patrol with no shot.
		Run("frames 100");
		Assert.True(Animal().position.x < -5);
		Assert.True(Animal().GetComponent<Animation>().IsPlaying("walk"));
		Run("click 600 400", "frames 20");
		Assert.True(Animal().position.z > 105);
		Assert.True(Animal().GetComponent<Animation>().IsPlaying("run"));
		// After the shot, scene 9's animal moves the other way along z, below 95, where scene 8's
		// animal passes 105.
		Play(9);
		Run("click 600 400", "frames 20");
		Assert.True(Animal().position.z < 95);
	}

	[Fact]
	public void TheJoystickBackgroundShowsOnlyUnderAHeldFinger()
	{
		Play(8);
		// The finger holds at 100,100, and the box is drawn 50 pixels to each side of it, in the
		// bottom-left pixels that GUI.drawn records.
		Run("down 100 100", "frames 1");
		Assert.Contains("Box x 50..150 y 50..150: joystickBackground", GUI.drawn);
		// After the release, the next frame draws no Box at all.
		Run("up", "frames 1");
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("Box"));
	}

	[Fact]
	public void TheBoundBarTriggerFiresWhenTheAnimalWalksIn()
	{
		Play(8);
		// A trigger overlap sends OnTriggerEnter to both objects; the test looks for Happy in what
		// the 100 frames print.
		Assert.Contains("Happy", Output("frames 100"));
	}
}
