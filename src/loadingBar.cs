using UnityEngine;

public class loadingBar : MonoBehaviour
{
	public int loadlevelCode;
	
	private GameObject gameManagerControl;
	
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		//Load Object
		gameManagerControl = GameObject.Find("gameManagerCNTRL").gameObject;
		// Loads the scene named by levelNext as soon as this scene starts. Level select sets it to
		// 4.
		loadlevelCode = gameManagerControl.GetComponentInChildren<gameKing>().levelNext;
		
		Application.LoadLevel(loadlevelCode);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
