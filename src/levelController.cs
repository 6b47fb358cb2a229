/*
 * Runs one hunting level. Each frame it measures the distances from the animal to the player and
 * to an escape point, counts down a timer, and reads GUIText objects whose text ("1", "2") serves
 * as flags set elsewhere. A loss writes a reason code to the gameKing component under the manager
 * object and loads scene 6. A kill flag scores the shot through scoreMaker and saves the results
 * to gameKing, and a "2" flag loads scene 7. Awake must resolve the scene objects by name before
 * Start and Update use them.
 */
using UnityEngine;

public class levelController : MonoBehaviour
{
	
	public bool mobile;
	public GUIText dualController;
	public GUIText platformController;
	public GUIText scoreText;
	public GUIText timerText;
	public GUIText bulletFired;
	public GameObject killObj;
	public GameObject gameManager;
	public GUIText boundaryCrossed;
	public GameObject endObj;
	public GameObject playerG;
	public GUIText helperText;
	public GUIText kVersion;
	public GUIText kVersionMob;
	public GUIText shotVersion;
	public GUIText status;
	public GUIText aggresivemode;
	public bool aggresivemodeOn;
	private bool dead;
	private int holder;
	private int starCaught;
	private GUIText counterM;
	public int Animalscount = 1;
	private int animalCountCapture;
	public float timerCount = 90;
	public int scorer = 1500;
	public int shotscoreVal = 100;
	public int levelScoreStore = 100;
	public string shotText = "Head Shot";

	public bool AnimDualMode;
	
	public float closeDist = 20.0f;
	public float longDist = 50.0f;
	
	private void Awake()
	{
		playerG = GameObject.Find("Player").gameObject;
		scoreText = GameObject.Find("scorer").guiText;
		boundaryCrossed = GameObject.Find("gameLost").guiText;
		endObj = GameObject.Find("characterEscape").gameObject;
		timerText = GameObject.Find("timer").guiText;
		helperText = GameObject.Find("Howto2").guiText;
		kVersion = GameObject.Find("killedVersion").guiText;
		kVersionMob = GameObject.Find("killedVersionMob").guiText;
		shotVersion = GameObject.Find("shotVersion").guiText;
		gameManager = GameObject.Find("gameManagerCNTRL").gameObject;
		killObj = GameObject.Find("Animal").gameObject;
		status = GameObject.Find("status").guiText;
		bulletFired= GameObject.Find("bulletShot").guiText;

        // The counter and dual-hit texts are looked up only when AnimDualMode is already set in
        // the inspector before Awake runs.
        if (AnimDualMode)
		{
			dualController = GameObject.Find("HitControlTextDual").guiText;
			counterM = GameObject.Find("counter").guiText;
			// Seeds the counter text with a number so that the int.Parse in Update can read it.
			counterM.guiText.text = Animalscount + string.Empty;
			animalCountCapture = Animalscount;
		}

	}
	
	// Use this for initialization
	void Start()
	{


        // Runs in Start because it needs the manager object that Awake found.
        mobile = gameManager.GetComponentInChildren<gameKing>().mobilePlatform;




		status.guiText.text = string.Empty;

		
		if (mobile)
		{
			// platformController is never looked up in code, so it must be assigned in the
			// inspector whenever mobile is true.
			platformController.guiText.text = 1 + string.Empty;
		}
		
		
	}
	
	void Update()
	{
		
		float dist = Vector3.Distance(killObj.transform.position, playerG.transform.position);
		float dist2 = Vector3.Distance(killObj.transform.position, endObj.transform.position);
		
		// Only the first matching cause sets readLostCode, in this order: player, escape point,
		// timer, score. For example, with dist 40 and dist2 10 the code is 1 or 5, not 2.
		if (dist < longDist || dist2 < closeDist || (int)timerCount<=1 || scorer<=1 )
		{
			
			
			if (dist < longDist)
			{
				// A fired bullet turns code 1 into code 5.
				if(bulletFired.guiText.text=="1"){
					gameManager.GetComponentInChildren<gameKing>().readLostCode = 5;
				}
				else{
					
					gameManager.GetComponentInChildren<gameKing>().readLostCode = 1;
				}
			}
			else if (dist2 < closeDist)
			{
				if (!aggresivemodeOn)
				{
					gameManager.GetComponentInChildren<gameKing>().readLostCode = 2;
				}
				else
				{
					gameManager.GetComponentInChildren<gameKing>().readLostCode = 7;
				}
			}else if ((int)timerCount<=1)
			{
				gameManager.GetComponentInChildren<gameKing>().readLostCode = 3;
			}else if (scorer<=1)
			{
				gameManager.GetComponentInChildren<gameKing>().readLostCode = 4;
			}
			
			
			boundaryCrossed.guiText.text = 1 +string.Empty;
			gameManager.GetComponentInChildren<gameKing>().oopsYouLost();
			Debug.Log("level 6");
			Application.LoadLevel(6);
		}

        // Takes 50 points at most once per whole second of the timer while the bullet flag is "1",
        // and holder records the last penalized second. If the flag stays on while the timer goes
        // from 89.9 to 87.2, seconds 89, 88 and 87 cost 150 points.
        if ((bulletFired.guiText.text == "1") && (holder != (int)timerCount))
        {
            scorer -= 50;

            holder = (int)timerCount;
        }

       
		// This is the default star rating before a kill. With no penalty, 65 seconds or more left
		// gives 3 stars. Once the kill branch runs, starCaught from scoreMaker replaces it, and the
		// dead flag keeps it.
		if (!dead)
		if (scorer == 1500 && (int)timerCount >= 65)
		{
			gameManager.GetComponentInChildren<gameKing>().starsTotal = 3;
		}
		else if (scorer == 1500)
		{
			gameManager.GetComponentInChildren<gameKing>().starsTotal = 2;
		}
		else
		{
			gameManager.GetComponentInChildren<gameKing>().starsTotal = 1;
		}
        
		// The dead flag makes this branch run once, and it also freezes the timer below.
		if (kVersion.guiText.text == "1" && !dead)
		{
			AdmobAd.Instance().Init("ca-app-pub-0000000000000000/0000000000");
			AdmobAd.Instance().LoadInterstitialAd();


            scoreMaker(shotVersion.guiText.text);

			Debug.Log("Start The Win sequence");
			helperText.guiText.text = "Hit the Zoom icon to Finish the Game";
			gameManager.GetComponentInChildren<gameKing>().shotOn = shotText;
			gameManager.GetComponentInChildren<gameKing>().clockTimer = (int)timerCount;
			gameManager.GetComponentInChildren<gameKing>().shotScore = shotscoreVal;
			// scoreMaker has already set shotscoreVal. With scorer 1450, 70 seconds left and a
			// head shot, the level score is 1450 + 7000 + 1000 = 9450.
			levelScoreStore = scorer + ((int)timerCount *100)  + shotscoreVal;
			gameManager.GetComponentInChildren<gameKing>().scoreCard = scorer;
			gameManager.GetComponentInChildren<gameKing>().starsTotal = starCaught;
			gameManager.GetComponentInChildren<gameKing>().levelScore = levelScoreStore;
			// A tie with the stored gameScore counts as not improved.
			if (gameManager.GetComponentInChildren<gameKing>().gameScore >= levelScoreStore)
			{
				gameManager.GetComponentInChildren<gameKing>().improved = false;
			}
			else
			{
				gameManager.GetComponentInChildren<gameKing>().improved = true;
			}
			
			dead = true;
			gameManager.GetComponentInChildren<gameKing>().scoreHolder = levelScoreStore;
			gameManager.GetComponentInChildren<gameKing>().saveValues();
		    gameManager.GetComponentInChildren<gameKing>().gelLevelsOpened();
		    gameManager.GetComponentInChildren<gameKing>().setGameScoreValues();
		    
		    
		}
		else if (kVersion.guiText.text != "1")
		{
			// The display joins "00:" with whole seconds, so 90 seconds shows "00:90".
			timerCount -= Time.deltaTime;
			timerText.guiText.text = "00:" + (int)timerCount;
			scoreText.guiText.text = "Score: " + scorer;
		}
		
		if (AnimDualMode)
		{
			// Any change in Animalscount since the last check adds 500. Because the count is
			// re-read from the text only after this comparison, the bonus lands one frame after
			// the counter changes.
			if (animalCountCapture != Animalscount)
			{
				animalCountCapture = Animalscount;
				scorer += 500;
			}
			
			Animalscount = int.Parse(counterM.guiText.text);
			if (dualController.guiText.text == "1")
			{
				dualController.guiText.text = "0";
				// Setting the kill flag here lets the kill branch run on the next frame.
				if (Animalscount == 0)
				{
					kVersion.guiText.text = "1";
				}
			}
		}
		
		// A "2" in either kill text loads scene 7 on every frame it stays set.
		if (kVersion.guiText.text == "2")
		{
			Application.LoadLevel(7);
		}
		
		if (kVersionMob.guiText.text == "2")
		{
			Application.LoadLevel(7);
		}
	}
	
	
	/// <summary>
	/// Maps shot codes "0", "1" and "2" to a label, 1000, 500 or 200 points, and a star count that
	/// drops by one when fewer than 50 seconds remain. Any other code keeps the earlier values: the
	/// "Head Shot" label, 100 points and starCaught of 0.
	/// </summary>
	private void scoreMaker(string scorePoints)
	{
		if (scorePoints == "0")
		{
			shotText = "Head Shot";
			status.guiText.text = "Perfect Shot";
			shotscoreVal = 1000;
			if ((int)timerCount >= 50)
			{
				starCaught = 3;
			}
			else
			{
				starCaught = 2;
			}
		}
		else if (scorePoints == "1")
		{
			shotText = "Neck Shot";
			status.guiText.text = "Nice Shot !!!";
			shotscoreVal = 500;
			if ((int)timerCount >= 50)
			{
				starCaught = 2;
			}
			else
			{
				starCaught = 1;
			}
		}
		else if (scorePoints == "2")
		{
			shotText = "Body Shot";
			status.guiText.text = "Good Shot";
			shotscoreVal = 200;
			if ((int)timerCount >= 50)
			{
				starCaught = 1;
			}
			else
			{
				starCaught = 0;
			}
		}
	}
}
