	using UnityEngine;
/// <summary>
/// Loads scene 1 after 2.5 seconds of splash.
/// </summary>
public class splashscene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("startGame", 2.5f);
	}
	
	void startGame(){
		Application.LoadLevel (1);
	}
}
