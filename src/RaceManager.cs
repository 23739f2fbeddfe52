/*
 * Shows the player's race position, runs the time challenge countdown, and pays out rewards when a
 * race ends. LateUpdate compares the PlayerScript and OpponentScript checkpoint and lap counts to
 * move position up or down. Update counts down totalTime once LevelManager sets startTimer, and
 * marks the level failed when the time runs out. PlayerScript calls RaceEnd or
 * TimeChallangeRaceEnd, and these choose cleared or failed from the position and the scene. They
 * store cash and the highest cleared level in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
public class RaceManager : MonoBehaviour {

	public GameObject[] opponentVehicles;
	private GameObject playerVehcile;
	
	public int totalCheckPoints;
	public Text positionText;
	public Text currentLapText;
	public Text totalLapText;
	private int totalOpponents;
	/// <summary>
	/// This static flag is shared with LevelManager, which sets it, and it keeps its value across
	/// scene loads, so Start resets it.
	/// </summary>
	public static bool startTimer = false;
	public int levelClearedReward;
	private int overtakes;
	private int pickups;
	private GameObject totalCash;
	private GameObject overtakecash;
	
	// UIManager
	GameObject UiManager;
	private GameObject missionrewardtext;
	
	//Pickups
	public GameObject[] boostPickups;
	
	//Timer
	public Text timerText;
	public float totalTime;
	public GameObject timerBg;
	//lapss
	public int totalLaps = 1;
	/// <summary>
	/// Holds one flag per opponent, indexed by opponent order in LateUpdate; true means the player
	/// was last counted ahead of that opponent.
	/// </summary>
	private bool[] opponentLogicBool =  new bool[]{true, true, true};
	
	
	/// <summary>
	/// Starting at 4 means starting last of four cars. While position is at its cap, opponents that
	/// pull ahead only flip their flag and do not move position further.
	/// </summary>
	private int position = 4;
	// Use this for initialization
	void Start () {	
		startTimer = false;
		// Time.timeScale is reset so a reloaded scene does not stay paused.
		Time.timeScale = 1;
		if(StoreManager.gameMode != "timeChallange"){
			timerBg.SetActive(false);
		}
		
		timerText.text = totalTime.ToString();
		
		UiManager = GameObject.Find("Manager");
		
		totalOpponents = opponentVehicles.Length;
		totalLapText.text = "/" + totalLaps;
		playerVehcile = GameObject.FindWithTag("Player");
		
	}
	
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale != 0){
			if(StoreManager.gameMode == "timeChallange")
			{
				if(startTimer)
				{
					// The fail branch runs once, because startTimer is cleared first. Once the UI
					// is shown, it fills in text objects found by name, and it pays only overtakes
					// × 100; for example, 2 overtakes pays 200$.
					if(totalTime>0){
					
					totalTime = totalTime - Time.deltaTime;
					// The "0" format shows the remaining time rounded to whole seconds.
					timerText.text = totalTime.ToString("0");
					
					}
				
				else if(totalTime <= 0) {
					startTimer = false;
					UiManager.GetComponent<UIController>().Levelfailed();
					
					missionrewardtext = GameObject.Find("MissionRewardText");
					overtakecash = GameObject.Find("overtakesText");
					totalCash = GameObject.Find("totalCashText");
					missionrewardtext.GetComponent<Text>().text = 0 + "$";
					overtakecash.GetComponent<Text>().text = overtakes * 100 + "$";
					totalCash.GetComponent<Text>().text = overtakes * 100 + "$";
					PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + (overtakes * 100));
				}
				}
			
			}
		}
	}
	
	void LateUpdate(){
		
		for(int i=0; i<opponentVehicles.Length; i++){
			// && binds tighter than ||, so the player is ahead when they are past the opponent's
			// checkpoint on the same lap, or on a later lap. Equal checkpoint and lap leaves that
			// opponent's flag and the position unchanged.
			if((playerVehcile.GetComponent<PlayerScript>().playerCheckPoint > opponentVehicles[i].GetComponent<OpponentScript>().opponentCheckPoint) && playerVehcile.GetComponent<PlayerScript>().playerLap == opponentVehicles[i].GetComponent<OpponentScript>().opponentLap || playerVehcile.GetComponent<PlayerScript>().playerLap > opponentVehicles[i].GetComponent<OpponentScript>().opponentLap ){
				if(opponentLogicBool[i] == false){
					
					// Position stays between 1 and totalOpponents + 1. Each new lead over an
					// opponent counts one overtake; for example, 3 opponents and one pass takes
					// position from 4 to 3.
					if(position > 1){
						position --;
						overtakes ++;
					}
					opponentLogicBool[i] = true;
				}
			}
			else if((playerVehcile.GetComponent<PlayerScript>().playerCheckPoint == opponentVehicles[i].GetComponent<OpponentScript>().opponentCheckPoint) && playerVehcile.GetComponent<PlayerScript>().playerLap == opponentVehicles[i].GetComponent<OpponentScript>().opponentLap)
			{
				continue;
			}
			else
			{
				
				if(opponentLogicBool[i] == true)
				{
					if(position < totalOpponents + 1){
						position ++;
					}
					
					
					opponentLogicBool[i] = false;
				}
			}
		}
		
		positionText.text = position + "/" + (totalOpponents + 1);
	}
	
	
	/// <summary>
	/// Outcome by position and scene: Level1 clears at any position from 1 to 4, Level2 needs the
	/// top 3, Level3 the top 2, and Level4 and Level5 only first place. A clear adds
	/// levelClearedReward plus overtakes × 100; a failure adds only overtakes × 100.
	/// </summary>
	public void RaceEnd(){

		print("aya hon na");
		switch(position){
			
		case 1:
			
			switch(Application.loadedLevelName){
				
			// These stacked labels have no body, so they fall through to the "Level1" label and
			// share its code.
			case "Level2":
			case "Level3":
			case "Level4":
			case "Level5":
				
			case "Level1":
					UiManager.GetComponent<UIController>().LevelCleared();

					PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + (overtakes * 100));
			break;
			}
			
			//Set higest lv cleared index
			if(PlayerPrefs.GetInt("MaxClearedLevelNo") < Application.loadedLevel){
				PlayerPrefs.SetInt("MaxClearedLevelNo", Application.loadedLevel);
			}
			break;
			
			
		case 2:
			switch(Application.loadedLevelName){
				
			case "Level2":
			case "Level3":
			case "Level1":
					UiManager.GetComponent<UIController>().LevelCleared();
					PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + (overtakes * 100));
					//Set higest lv cleared index
					if(PlayerPrefs.GetInt("MaxClearedLevelNo") < Application.loadedLevel){
						PlayerPrefs.SetInt("MaxClearedLevelNo", Application.loadedLevel);
					}
			break;
			case "Level4" :
			case "Level5" :
				UiManager.GetComponent<UIController>().Levelfailed();
					PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + (overtakes * 100));
			break;
			}
			
			break;
			
		case 3:
			switch(Application.loadedLevelName){
				
			case "Level3":
			case "Level4":
			case "Level5":
					UiManager.GetComponent<UIController>().Levelfailed();
					PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + (overtakes * 100));
			break;
			
			
			case "Level1":
			case "Level2":
				UiManager.GetComponent<UIController>().LevelCleared();
				PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + (overtakes * 100));
				//Set higest lv cleared index
				if(PlayerPrefs.GetInt("MaxClearedLevelNo") < Application.loadedLevel){
					PlayerPrefs.SetInt("MaxClearedLevelNo", Application.loadedLevel);
				}
				break;
			}
			break;
			
		case 4:
			switch(Application.loadedLevelName){
				
			case "Level1":
				UiManager.GetComponent<UIController>().LevelCleared();
				PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + (overtakes * 100));
				//Set higest lv cleared index
				if(PlayerPrefs.GetInt("MaxClearedLevelNo") < Application.loadedLevel){
					PlayerPrefs.SetInt("MaxClearedLevelNo", Application.loadedLevel);
				}
			break;
			
			case "Level3":
			case "Level4":
			case "Level5":
			case "Level2":
				UiManager.GetComponent<UIController>().Levelfailed();
				PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + (overtakes * 100));
			break;
			}
			break;
			
		}
		
	}
	
	/// <summary>
	/// In time challenge mode, reaching the finish before the timer runs out is the win. Any
	/// position from 1 to 5 in the five listed scenes clears the level and stops the timer.
	/// </summary>
	public void TimeChallangeRaceEnd(){
		
		switch(position){
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		{
			switch(Application.loadedLevelName){
				
			case "Level2":
			case "Level3":
			case "Level4":
			case "Level5":
				
			case "Level1":
				UiManager.GetComponent<UIController>().LevelCleared();
				PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + levelClearedReward + (overtakes * 100));
				
				startTimer = false;
				break;
			}
			// This check sits outside the scene switch, so it runs for any scene and is tracked
			// under its own "MaxClearedLevelNoTimer" key.
			if(PlayerPrefs.GetInt("MaxClearedLevelNoTimer") < Application.loadedLevel){
				PlayerPrefs.SetInt("MaxClearedLevelNoTimer", Application.loadedLevel);
			}
		}
			break;
			
			
			
		}
		
	}
}
