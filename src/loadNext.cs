	using UnityEngine;

/// <summary>
/// Restores normal time and returns to scene 1 after 2.5 seconds.
/// </summary>
public class loadNext : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		// Invoke is driven by scaled time, so a scale of 0 left over from a previous scene would
		// stop the load.
		Time.timeScale = 1;
		Invoke ("MainMenu", 2.5f);
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	//main menu scene loading with a delay
	void MainMenu(){

		print ("aya hon g");
		Application.LoadLevel (1);
	}
}
