using UnityEngine;

public class gameController : MonoBehaviour {
	
	public GameObject gunser;
	
	public GUIText cameRoll;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Private and only logs; nothing in this class calls it.
	/// </summary>
	private void shootoutAll(){
		
	Debug.Log("Marigold");	
		
	}
	
}
