/*
 * Runs the race start for the player. Awake shows the vehicle chosen in StoreManager and fills in
 * the description text. The public HideDesc starts a chain of timed Invoke calls that play the
 * countdown clips and release the opponents, then the player. It also sets RaceManager's static
 * timer flag, which RaceManager's Update reads.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelManager : MonoBehaviour {
	public GameObject[] opponentVehicles;
	public GameObject[] playerVehicles;
	
	private GameObject currentPlayerVehicle;
	private int totalPlayerVehicles;
	private int totalOpponentVehicles;
	public static LevelManager Instance { get; set; }

	
	//Sounds
	public AudioClip[]startSound;
	
	private GameObject manager;
	
	public GameObject DescriptionPanel;
	public GameObject gameplayPanel;
	public GameObject countpanel;
	
	//camera objet
	public GameObject MainCamera;
	
	//text
	public Text DescText;
	public int totalLaps = 1;
	
	void Awake () {
		Instance = this;
		manager = GameObject.Find("Manager");

		totalOpponentVehicles = opponentVehicles.Length;
		totalPlayerVehicles = playerVehicles.Length;
		
		// Only the entry whose index equals StoreManager.currentItem is activated and kept as
		// currentPlayerVehicle; the other entries are left as they are in the scene.
		for(int i=0; i<totalPlayerVehicles; i++){
			if(i == StoreManager.currentItem){
				playerVehicles[i].SetActive(true);
				currentPlayerVehicle = playerVehicles[i];
				break;
			}
			
		}
		
		
		// The generic line is set first and is replaced only for the five scene names listed, so
		// any other scene in time challenge mode keeps it.
		if(StoreManager.gameMode == "timeChallange"){
		DescText.fontSize = 50;
		DescText.text = "Reach the finish line in given time";
		
		switch(Application.loadedLevelName){
		case "Level1" :
			DescText.text = "Reach the finish line in 80 Seconds";
			break;
		case "Level2" :
			DescText.text = "Reach the finish line in 120 Seconds";
			break;
		case "Level3" :
			DescText.text = "Reach the finish line in 180 Seconds";
			break;
		case "Level4" :
			DescText.text = "Reach the finish line in 200 Seconds";
			break;
		case "Level5" :
			DescText.text = "Reach the finish line in 100 Seconds";
			break;
		}
	}
	}

	
	// Use this for initialization
	void Start () {
	
			
	}
	
	void StartRace(){
		print("StartRace");
		
		//Make opponents moving
		for(int i=0; i<totalOpponentVehicles; i++){
			opponentVehicles[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			
			print(opponentVehicles[i].name);
		}
		
		// The player's car is released half a second after the opponents, so the opponents move
		// first.
		Invoke("ActivatePlayer", 0.5f);
	}
	void sound2()
	{
		// The countdown chain reads startSound indices 0 to 3, so the array needs at least four
		// clips.
		manager.GetComponent<AudioSource>().PlayOneShot(startSound[1], 2);
		Invoke("sound3", 0.5f);
	}
	void sound3()
	{
	manager.GetComponent<AudioSource>().PlayOneShot(startSound[2], 2);
	Invoke("sound4", 0.5f);
	}
	void sound4()
	{
		manager.GetComponent<AudioSource>().PlayOneShot(startSound[3], 4);
	}
	/// <summary>
	/// Timeline after this call: clip 0 plays at once, clips 1, 2 and 3 at 0.5 s, 1.0 s and 1.5 s,
	/// opponents are released at 3.0 s, the timer flag is set at 3.0 s, and the player is released
	/// at 3.5 s.
	/// </summary>
	public void HideDesc()
	{
		DescriptionPanel.SetActive(false);
		gameplayPanel.GetComponent<CanvasGroup>().alpha = 1;
		countpanel.SetActive(true);
		manualStart();
		Invoke("StartTheTimer",3f);

		
	}
	
	void manualStart(){
		print("manualStart");
		
		manager.GetComponent<AudioSource>().PlayOneShot(startSound[0], 2);
		Invoke("sound2", 0.5f);
		Invoke("StartRace", 3f);
	}
	
	/// <summary>
	/// Freeing the rigidbody constraints lets physics move the car; the chase camera script is
	/// enabled at the same moment.
	/// </summary>
	void ActivatePlayer(){
		//Activate player
		currentPlayerVehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		
		//Activate Main Camera Script
        MainCamera.GetComponent<RCCCarCamera>().enabled = true;
        
	}
	void StartTheTimer ()
	{
		RaceManager.startTimer = true;
	}
	
	
}
