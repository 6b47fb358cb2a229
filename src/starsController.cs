using UnityEngine;

/// <summary>
/// Only holds fields. Start and Update are empty, so nothing here sets them.
/// </summary>
public class starsController : MonoBehaviour
{
	public int GetStarValue;
	public int starsDisplayValue;
	
	public GameObject gameManager;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
