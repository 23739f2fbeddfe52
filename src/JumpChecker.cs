	/*
	 * Keeps the Respawn button clickable only while some collider is inside this trigger; Start
	 * looks that button object up by name once.
	 */
	using UnityEngine;
public class JumpChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	

		respawner = GameObject.Find ("Respawn");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		respawner.GetComponent<UnityEngine.UI.Button> ().interactable = true;
	}
	
	void OnTriggerStay(Collider other)
	{
		respawner.GetComponent<UnityEngine.UI.Button> ().interactable = true;
	}
	
	void OnTriggerExit(Collider other)
	{
		respawner.GetComponent<UnityEngine.UI.Button> ().interactable = false;
	}

	GameObject respawner;
}
