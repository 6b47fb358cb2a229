using UnityEngine;
[System.Serializable()]
public class gameManager : MonoBehaviour {
	
	/// <summary>
	/// Persists across scene loads; reloading its scene creates another copy.
	/// </summary>
	public virtual void Awake(){
	DontDestroyOnLoad(this);
	}
	// Use this for initialization
	public virtual void Start () {
    
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
