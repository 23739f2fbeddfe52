/*
 * Counts an opponent's checkpoints and laps from trigger hits, using the trigger object's name as
 * its checkpoint number. It stops the car once the lap count passes the total read from
 * RaceManager. RaceManager reads opponentCheckPoint and opponentLap each frame to work out the
 * player's position.
 */
using UnityEngine;

public class OpponentScript : MonoBehaviour {
	
	[HideInInspector]
	public int opponentLap = 1;
	public int opponentCheckPoint;
	private int totalCheckPoints;
	private int totalLaps = 1;
	
	private GameObject raceManager;
	// Use this for initialization
	void Start () 
	{
		raceManager = GameObject.Find("RaceManager");
		totalCheckPoints = raceManager.GetComponent<RaceManager>().totalCheckPoints;
		totalLaps = raceManager.GetComponent<RaceManager>().totalLaps;
	}
	void OnTriggerEnter (Collider other) {
	


	if (other.gameObject.tag == "CheckPoint" || other.gameObject.tag == "startingpoint" || other.gameObject.tag == "endingpoint") {
	if(other.gameObject.name == "startcollider") {return;}
	
	// When the number parsed from the name equals totalCheckPoints, a lap is counted and the
	// checkpoint resets to 0. Example with 10 checkpoints and totalLaps 1: hitting "10" makes the
	// lap 2, which is more than 1, so the car is braked and its engine switched off.
	opponentCheckPoint = int.Parse(other.gameObject.name);
				
				if(opponentCheckPoint == totalCheckPoints){
				
						opponentLap ++;
						opponentCheckPoint = 0;
					}
			if(opponentLap > totalLaps){
		
		gameObject.GetComponent<RCCCarControllerV2> ().maxspeed = 0f;
		gameObject.GetComponent<RCCCarControllerV2> ().brakeInput = 1f;
		gameObject.GetComponent<RCCCarControllerV2> ().Braking();
		gameObject.GetComponent<RCCCarControllerV2> ().engineRunning = false;

	}
		}
	}
	
}
