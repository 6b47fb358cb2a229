using UnityEngine;

/// <summary>
/// The game's state, on the persistent gameManagerCNTRL object. Saves progress with PlayerPrefs:
/// the open levels, a rating for each of the twenty levels, the best score and the level to play.
/// </summary>
public class gameKing : MonoBehaviour {

	public bool mobilePlatform;
	public int levelNext;
	// The scene of the level to play: level + 7, scenes 8 to 27.
	public int gameLevel = 8;
	public int tracksUnlocked = 1;
	
	// Ratings, 0 to 3 stars: star_A is level 1 ... star_T is level 20.
	public int star_A, star_B, star_C, star_D, star_E, star_F, star_G, star_H, star_I, star_J;
	public int star_K, star_L, star_M, star_N, star_O, star_P, star_Q, star_R, star_S, star_T;
	
	public int gameScore;
	public int readLostCode;
	public int starsTotal;
	public string shotOn;
	public int clockTimer;
	public int shotScore;
	public int scoreCard;
	public int levelScore;
	public bool improved;
	public int scoreHolder;
	
	void Awake () {
		tracksUnlocked = PlayerPrefs.GetInt("tracksUnlocked", 1);
		if (tracksUnlocked < 1)
			tracksUnlocked = 1;
		for (int level = 1; level <= 20; level++)
			GetType().GetField(starName(level)).SetValue(this, PlayerPrefs.GetInt(starName(level), 0));
		gameScore = PlayerPrefs.GetInt("gameScore", 0);
		gameLevel = PlayerPrefs.GetInt("gameLevel", 8);
	}
	
	public void SetVariablesStat () {
		PlayerPrefs.SetInt("levelNext", levelNext);
		PlayerPrefs.SetInt("gameLevel", gameLevel);
	}
	
	// The loading scene then opens the saved game level.
	public void SetGameLevelLoad () {
		levelNext = PlayerPrefs.GetInt("gameLevel", 8);
	}
	
	// Keeps the better of the won level's saved rating and starsTotal.
	public void saveValues () {
		string star = starName(gameLevel - 7);
		if (starsTotal > (int)GetType().GetField(star).GetValue(this)) {
			GetType().GetField(star).SetValue(this, starsTotal);
			PlayerPrefs.SetInt(star, starsTotal);
		}
	}
	
	// Opens the level after the one won, up to level 20.
	public void gelLevelsOpened () {
		int opened = gameLevel - 7 + 1;
		if (opened > 20)
			opened = 20;
		if (opened > tracksUnlocked)
			tracksUnlocked = opened;
		PlayerPrefs.SetInt("tracksUnlocked", tracksUnlocked);
	}
	
	public void setGameScoreValues () {
		if (improved) {
			gameScore = scoreHolder;
			PlayerPrefs.SetInt("gameScore", gameScore);
		}
	}
	
	public void oopsYouLost () {
		starsTotal = 0;
		improved = false;
		print("Lost, code " + readLostCode);
	}
	
	string starName (int level) {
		return "star_" + (char)('A' + level - 1);
	}
}
