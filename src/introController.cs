using UnityEngine;


/// <summary>
/// Shows the saved total score from the persistent game manager on the intro screen; needs objects
/// named "gameManagerCNTRL" and "scorerT".
/// </summary>
public class introController : MonoBehaviour
{

	public GUIText scoreBound;
	public GameObject Manager;



	// Use this for initialization
	void Start()
	{
		Manager = GameObject.Find("gameManagerCNTRL").gameObject;
		scoreBound = GameObject.Find("scorerT").guiText;
		scoreBound.guiText.text = "Score: " + Manager.GetComponentInChildren<gameKing>().gameScore;
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
}
