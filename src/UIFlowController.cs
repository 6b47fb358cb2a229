/*
 * Sends a UI action to one of three outcomes: a level change, starting the game level, or
 * quitting. Start must run before playgame because it looks up the gameKing owner by its object
 * name.
 */
using UnityEngine;

public class UIFlowController : MonoBehaviour {

	public int levelLoad;
	public bool quitOnHit;
	public bool startGameLevel;
	
	public GameObject gameManagerControl;
	
	void Start () {
	
		gameManagerControl = GameObject.Find("gameManagerCNTRL").gameObject;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		}
	
	private void playgame (){
			
	if(!quitOnHit){	
	// With quitOnHit false, levelLoad is stored as levelNext before SetVariablesStat runs, and
	// build index 2 then loads whatever levelLoad holds.
	gameManagerControl.GetComponentInChildren<gameKing>().levelNext = levelLoad;
	gameManagerControl.GetComponentInChildren<gameKing>().SetVariablesStat();
	Application.LoadLevel(2);
	}else{
	
	if(startGameLevel){
	gameManagerControl.GetComponentInChildren<gameKing>().SetGameLevelLoad();
	gameManagerControl.GetComponentInChildren<gameKing>().SetVariablesStat();	
	Application.LoadLevel(2);
	}else{
	Application.Quit();
	}
	
		}
	
	}
	
	
	
		
}
