using UnityEngine;
/// <summary>
/// Component with no fields; its Start and Update have no effect.
/// </summary>
[System.Serializable()]
public class storeanimationseq : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {

	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
