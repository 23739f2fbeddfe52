	using UnityEngine;

/// <summary>
/// Has no behaviour and attaching it does nothing.
/// </summary>
public class newtest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
