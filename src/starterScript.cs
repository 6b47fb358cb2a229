using UnityEngine;

public class starterScript : MonoBehaviour
{
	void Awake()
	{
		// Loads scene 1 from Awake, so startup passes straight to the menu.
		Application.LoadLevel(1);
	}
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
