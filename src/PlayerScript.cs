/*
 * Tracks the player's checkpoint and lap from trigger hits and shows the current lap on
 * RaceManager's lap text. When the lap count passes totalLaps, it ends the race through RaceEnd or
 * TimeChallangeRaceEnd, depending on StoreManager.gameMode. It shows a wrong-direction image when
 * checkpoint numbers go down, and it reports a failed level when the car touches a trigger tagged
 * "Ground". Start needs scene objects named "Manager", "startcollider" and "RaceManager".
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	
	[HideInInspector]
	public int playerCheckPoint;
	private int totalCheckPoints;
	private GameObject raceManager;
	private GameObject startcollider;
	[HideInInspector]
	public int playerLap = 1;
	private int totalLaps = 1;
	private int currentCheckpt;
	public GameObject WrongDirectionImage;
	GameObject UIManager;
	
	
	
	// Use this for initialization
	void Start () {
		UIManager = GameObject.Find("Manager");
		startcollider = GameObject.Find("startcollider");
		raceManager = GameObject.Find("RaceManager");
		raceManager.GetComponent<RaceManager>().currentLapText.text = playerLap + string.Empty;
		totalLaps = raceManager.GetComponent<RaceManager>().totalLaps;
		totalCheckPoints = raceManager.GetComponent<RaceManager>().totalCheckPoints;
		switch(Application.loadedLevelName)
		{
		case "level1":
		case "level2":
		case "level3":
			Invoke("ActivateFinsihImage", 20f);
			break;
		}
	}


	void OnTriggerEnter (Collider other) {
		
		if(other.gameObject.tag == "Ground")	{
			UIManager.GetComponent<UIController>().Levelfailed();
			
		}
		if(other.gameObject.tag == "CheckPoint" || other.gameObject.tag == "startingpoint" || other.gameObject.tag == "endingpoint"){
			// The start collider turns solid the first time the player touches it and stays solid
			// until a "startingpoint" trigger makes it a trigger again. It is not counted as a
			// checkpoint.
			if(other.gameObject.name == "startcollider"){

				other.gameObject.GetComponent<BoxCollider>().isTrigger = false;
				return;
			}
			if(other.gameObject.tag == "startingpoint"){

				startcollider.gameObject.GetComponent<BoxCollider>().isTrigger = true;
				startcollider.SetActive(true);
			}
			
			if(other.gameObject.tag == "endingpoint"){

				startcollider.SetActive(false);
			}
			// The trigger's name must parse as an integer, because it is used as the checkpoint
			// number.
			playerCheckPoint = int.Parse(other.gameObject.name);
			
			if(playerCheckPoint == totalCheckPoints){
				// The finish image is scheduled when the second-to-last lap is completed. Example
				// with totalLaps 3: it is scheduled when the lap goes from 2 to 3.
				if(playerLap == totalLaps - 1){
					Invoke("ActivateFinsihImage", 5f);
				}
				playerLap ++;
				playerCheckPoint = 0;
				
				// After the final checkpoint the lap becomes totalLaps + 1, and this check stops
				// the lap text from showing that value.
				if(playerLap <= totalLaps){
					raceManager.GetComponent<RaceManager>().currentLapText.text = playerLap + string.Empty;
				}
				
			}
			
			if(playerLap > totalLaps){
				switch(StoreManager.gameMode){
				case "carrier" :
					raceManager.GetComponent<RaceManager>().RaceEnd();
				break;
				
				case "timeChallange" :
					raceManager.GetComponent<RaceManager>().TimeChallangeRaceEnd();
				break;
				}
			}
			
			// currentCheckpt is kept apart from playerCheckPoint and is used only for the
			// direction check. Reaching totalCheckPoints - 1 resets it to 0, so the next lap's low
			// numbers count as forward. Example with 10 checkpoints: after "9" it becomes 0, so
			// "10" or "1" hides the image, while going from "5" back to "3" shows it.
			if(currentCheckpt <=int.Parse(other.gameObject.name))
			{
				if(currentCheckpt == totalCheckPoints - 1)
				{
					currentCheckpt =0;
				}
				else
				{
				currentCheckpt = int.Parse(other.gameObject.name);
				}
				if(WrongDirectionImage.activeInHierarchy)
				{
					WrongDirectionImage.SetActive(false);
				}
			}
			else
			{
				if(!WrongDirectionImage.activeInHierarchy)
				{
				WrongDirectionImage.SetActive(true);
				}
				currentCheckpt = int.Parse(other.gameObject.name);
			}
		}
	}
	void ActivateFinsihImage()
	{
		print("aya hon na");
		UIManager.GetComponent<UIController>().finishImage.SetActive(true);
	}
}
