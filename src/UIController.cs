	/*
	 * Runs the menus and in-game overlays. Start restores the sound and music settings from
	 * PlayerPrefs and sets which panels show in the main menu scene or a gameplay scene.
	 * LateUpdate treats Escape as a back key, and the public methods are UI button handlers. Pause
	 * and end screens freeze play by setting Time.timeScale and AudioListener.volume to 0, and the
	 * paths that resume or leave play set both back to 1.
	 */
	using UnityEngine;
using System.Timers;

public class UIController : MonoBehaviour {

	void Start(){

		failAds = 0;


		// ActivateFinishImage is called by name, so renaming it silently stops this timer. Invoke
		// counts scaled time, so a pause delays it. Level5 waits 120 seconds instead of 30.
		if (Application.loadedLevelName != "Level5") {
			Invoke("ActivateFinishImage",30);
		}

		Debug.Log ("finishhh");

		if(Application.loadedLevelName=="Level5")
		{

			Invoke("ActivateFinishImage",120);
			
		}

		Debug.Log ("finishhh");

		// Time.timeScale is global and survives scene loads, so it is reset here in case the
		// previous scene was left paused.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1;
		// The scene needs an object named MusicController with an AudioSource, because the music
		// settings below use it.
		MusicController = GameObject.Find ("MusicController");
		audio = GetComponent<AudioSource> ();


		if (Application.loadedLevelName==MainSceneName) {
			// An unset key reads back as an empty string, so a first launch counts as ON. Any
			// value other than "", "ON" or "OFF" leaves the sprite and the source as authored.
			if (PlayerPrefs.GetString ("SoundStatus") == string.Empty || PlayerPrefs.GetString ("SoundStatus") == "ON") {
				SoundButton.GetComponent<UnityEngine.UI.Image> ().sprite = SoundOnImage;
				audio.enabled = true;			
			} else if (PlayerPrefs.GetString ("SoundStatus") == "OFF") {
				SoundButton.GetComponent<UnityEngine.UI.Image> ().sprite = SoundOffImage;
				audio.enabled = false;
			}
			
			if (PlayerPrefs.GetString ("MusicStatus") == string.Empty || PlayerPrefs.GetString ("MusicStatus") == "ON") {
				MusicButton.GetComponent<UnityEngine.UI.Image> ().sprite = MusicOnImage;
				MusicController.GetComponent<AudioSource> ().enabled = true;			
			} else if (PlayerPrefs.GetString ("MusicStatus") == "OFF") {
				MusicButton.GetComponent<UnityEngine.UI.Image> ().sprite = MusicOffImage;
				MusicController.GetComponent<AudioSource> ().enabled = false;
			}

			if(MainMenuPanel != null){
				MainMenuPanel.SetActive(true);			
			} 
			if(QuitPanel != null){
				QuitPanel.SetActive(false);			
			} 
			if(SettingPanel != null){
				SettingPanel.SetActive(false);			
			} 
		}

		if (Application.loadedLevelName != MainSceneName) {
			if (PlayerPrefs.GetString ("SoundStatus") == string.Empty || PlayerPrefs.GetString ("SoundStatus") == "ON") {
				audio.enabled = true;						
			} 
			
			if (PlayerPrefs.GetString ("MusicStatus") == string.Empty || PlayerPrefs.GetString ("MusicStatus") == "ON") {
				MusicController.GetComponent<AudioSource> ().enabled = true;			
			} 

			// Overlays start hidden because LateUpdate decides whether to pause by reading their
			// active state.
			if(PausePanel != null){
				PausePanel.SetActive(false);			
			} 

			if(LevelFailedPanel != null){
				LevelFailedPanel.SetActive(false);			
			} 
			if(LevelCompletedPanel != null){
				LevelCompletedPanel.SetActive(false);			
			} 
		}
	}

	/// <summary>
	/// In the main scene Escape opens the quit panel from the menu, or closes whichever of the quit
	/// or settings panels is open and shows the menu again. Scenes without a SettingPanel only
	/// toggle the quit panel.
	/// </summary>
	void LateUpdate(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Application.loadedLevelName == MainSceneName) {
				if (SettingPanel != null && !SettingPanel.activeInHierarchy && !QuitPanel.activeInHierarchy) {
					QuitPanel.SetActive (true);
					MainMenuPanel.SetActive (false);			
				} else if (SettingPanel == null && !QuitPanel.activeInHierarchy) {
					QuitPanel.SetActive (true);
					MainMenuPanel.SetActive (false);			
				} else if (SettingPanel == null && QuitPanel.activeInHierarchy) {
					QuitPanel.SetActive (false);
					MainMenuPanel.SetActive (true);			
				} else if (SettingPanel != null && SettingPanel.activeInHierarchy) {
					SettingPanel.SetActive (false);
					MainMenuPanel.SetActive (true);			
				} else if (SettingPanel != null && !SettingPanel.activeInHierarchy && QuitPanel.activeInHierarchy) {
					QuitPanel.SetActive (false);
					MainMenuPanel.SetActive (true);			
				} 
			} 

			if (Application.loadedLevelName != MainSceneName) {

					// Pauses only when the failed, completed, pause, control selection and
					// description panels are all hidden, so Escape cannot pause over an end screen
					// or a setup dialog.
					if (LevelFailedPanel != null && LevelCompletedPanel != null && PausePanel != null && !LevelFailedPanel.activeInHierarchy && !LevelCompletedPanel.activeInHierarchy && !PausePanel.activeInHierarchy && !selectionControl.activeInHierarchy && !LevelManager.Instance.DescriptionPanel.activeInHierarchy) {
						GamePlayPanel.SetActive (false);
						PausePanel.SetActive (true);
					print("aya hon g");

						AudioListener.volume = 0;
						Time.timeScale = 0;
					} else if (LevelFailedPanel != null && LevelCompletedPanel == null && PausePanel != null && !LevelFailedPanel.activeInHierarchy && !PausePanel.activeInHierarchy) {
						GamePlayPanel.SetActive (false);
						PausePanel.SetActive (true);
					print("aya hon g2");
					AudioListener.volume = 0;
						Time.timeScale = 0;
					} else if (PausePanel != null && PausePanel.activeInHierarchy) {
						Time.timeScale = 1;
						GamePlayPanel.SetActive (true);
						PausePanel.SetActive (false);
						AudioListener.volume = 1;
						
					}
			} 
		}
	}

	public void StoreButton(){
		PlayButtonClick ();
		// Scenes are loaded by build index, so reordering the build settings changes the target.
		Application.LoadLevel (9);
	}

	public void MissionSelectionButton(){
		PlayButtonClick ();
		MainMenuPanel.SetActive (false);
		SettingPanel.SetActive (true);
	}

	public void YesButton(){
		PlayButtonClick ();
		Application.Quit ();
	}

	public void NoButton(){
		PlayButtonClick ();
		QuitPanel.SetActive (false);
		MainMenuPanel.SetActive (true);
	}

	public void Levelfailed(){
				AudioListener.volume = 0;
				GamePlayPanel.SetActive (false);
				LevelFailedPanel.SetActive (true);
				// The counter alternates. An unset key reads 0, so the first failure makes it 1
				// and takes the first branch. The next failure makes it 2, takes the else branch
				// and resets it to 0.
				PlayerPrefs.SetInt ("failAdsShow", PlayerPrefs.GetInt ("failAdsShow") + 1);
				if (PlayerPrefs.GetInt ("failAdsShow") == 1) {
			print ("show applovin ads");
				} else {
			print("show admob ads");
				PlayerPrefs.SetInt ("failAdsShow", 0);
				}
				Time.timeScale = 0;
	}


	public void LevelCleared(){
				GamePlayPanel.SetActive (false);
				LevelCompletedPanel.SetActive (true);
				AudioListener.volume = 0;

				// This uses the same alternating counter as Levelfailed, under its own key.
				PlayerPrefs.SetInt ("levelclearAdsShow", PlayerPrefs.GetInt ("levelclearAdsShow") + 1);
				if (PlayerPrefs.GetInt ("levelclearAdsShow") == 1) {
			print ("show ads");
			
		} else {
						
						PlayerPrefs.SetInt ("levelclearAdsShow", 0);
		}
				Time.timeScale = 0;

	}

	public void LoadGameLevel(){

		PlayButtonClick ();
		Application.LoadLevel (2);
	}

	public void RestartButton(){

		PlayButtonClick ();
		// Both values are global, so they must be restored before reloading or the new scene would
		// start frozen and silent.
		AudioListener.volume = 1;
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void ResumeButton(){

		PlayButtonClick ();
		Time.timeScale = 1;
		PausePanel.SetActive (false);
		GamePlayPanel.SetActive (true);
		AudioListener.volume = 1;
		
	}
	public void HomeButton(){

		PlayButtonClick ();
		AudioListener.volume = 1;
		Time.timeScale = 1;
		Application.LoadLevel (MainSceneName);
	}

	/// <summary>
	/// It is static, so it survives the scene load in LoadNextLevelButton and tells the loaded
	/// scene how it was reached. This class only ever sets it to true.
	/// </summary>
	static public bool fromNextButton=false;

	public void LoadNextLevelButton(){
		PlayButtonClick ();
			Time.timeScale = 1;
			AudioListener.volume = 1;
		fromNextButton=true;
			Application.LoadLevel (2);
	}

	public void PauseButton(){
		
		PlayButtonClick ();
		GamePlayPanel.SetActive (false);
		PausePanel.SetActive (true);

				AudioListener.volume = 0;

				// The pause counter alternates the same way, so two pauses in a row take each
				// branch once.
				PlayerPrefs.SetInt ("pauseAdsShow", PlayerPrefs.GetInt ("pauseAdsShow") + 1);
				if (PlayerPrefs.GetInt ("pauseAdsShow") == 1) {
			print ("show applovin ads");
			
		} else {
						
			print("show admob ads");
				PlayerPrefs.SetInt ("pauseAdsShow", 0);
		}
				Time.timeScale = 0;	
	}

	/// <summary>
	/// The click plays only when the sound preference is ON or unset. It reads the preference, not
	/// the AudioSource, so a caller that writes the preference first decides whether its own click
	/// is heard.
	/// </summary>
	private void PlayButtonClick(){
		if (PlayerPrefs.GetString ("SoundStatus") == string.Empty || PlayerPrefs.GetString ("SoundStatus") == "ON") {
			audio.PlayOneShot (ButtonClickSound);						
		} 

	}


	public enum ControlTypes{
		TILT,
		BUTTON_CONTROL,
		STEERING
	}

	/// <summary>
	/// Tilt mode moves the brake button to the tiltbrake anchor and shows it. Every mode method
	/// then opens the description panel, which blocks Escape from pausing until it is closed.
	/// </summary>
	public void SelectControlAcce(){
		selectionControl.SetActive (false);
		steer.useAccelerometerForSteer = true;
		steer2.useAccelerometerForSteer = true;
		steer3.useAccelerometerForSteer = true;
		steer4.useAccelerometerForSteer = true;
		steer5.useAccelerometerForSteer = true;
		brake.transform.position = tiltbrake.position;
		brake.SetActive (true);
		steer.steeringWheelControl = false;
		steer2.steeringWheelControl = false;
		steer3.steeringWheelControl = false;
		steer4.steeringWheelControl = false;
		steer5.steeringWheelControl = false;
		controlType = ControlTypes.TILT;
		showDescription ();
	}

	public void buttonscontrol(){
		selectionControl.SetActive (false);
		steer.useAccelerometerForSteer = false;
		steer.steeringWheelControl = false;
		steer2.useAccelerometerForSteer = false;
		steer2.steeringWheelControl = false;
		steer3.useAccelerometerForSteer = false;
		steer3.steeringWheelControl = false;
		steer4.useAccelerometerForSteer = false;
		steer4.steeringWheelControl = false;
		steer5.useAccelerometerForSteer = false;
		steer5.steeringWheelControl = false;
		controlType = ControlTypes.BUTTON_CONTROL;
		showDescription ();
	}

	public void SelectControlSteering(){
		steer.useAccelerometerForSteer = false;
		steer.steeringWheelControl = true;
		steer2.useAccelerometerForSteer = false;
		steer2.steeringWheelControl = true;
		steer3.useAccelerometerForSteer = false;
		steer3.steeringWheelControl = true;
		steer4.useAccelerometerForSteer = false;
		steer4.steeringWheelControl = true;
		steer5.useAccelerometerForSteer = false;
		steer5.steeringWheelControl = true;
		selectionControl.SetActive (false);
		controlType = ControlTypes.STEERING;
		showDescription ();
	}

	/// <summary>
	/// A LevelManager instance with a DescriptionPanel must exist in the scene.
	/// </summary>
	void showDescription(){
		LevelManager.Instance.DescriptionPanel.SetActive (true);
	}

	/// <summary>
	/// Order matters here. Turning sound off writes "OFF" before PlayButtonClick, so no click
	/// plays. Turning it on writes "ON" and enables the source first, so the click is heard.
	/// </summary>
	public void SoundControlerButton(){
		if (PlayerPrefs.GetString ("SoundStatus") == string.Empty || PlayerPrefs.GetString ("SoundStatus") == "ON") {
			SoundButton.GetComponent<UnityEngine.UI.Image> ().sprite = SoundOffImage;
			PlayerPrefs.SetString ("SoundStatus", "OFF");
			audio.enabled = false;
			PlayButtonClick ();
		} else if (PlayerPrefs.GetString ("SoundStatus") == "OFF") {
			SoundButton.GetComponent<UnityEngine.UI.Image> ().sprite = SoundOnImage;
			PlayerPrefs.SetString ("SoundStatus", "ON");
			audio.enabled = true;
			PlayButtonClick ();
		}
	}

	/// <summary>
	/// Music uses the same toggle on the MusicController's source; its click still follows the
	/// sound preference.
	/// </summary>
	public void MusicControlerButton(){
		if (PlayerPrefs.GetString ("MusicStatus") == string.Empty || PlayerPrefs.GetString ("MusicStatus") == "ON") {
			MusicButton.GetComponent<UnityEngine.UI.Image> ().sprite = MusicOffImage;
			PlayerPrefs.SetString ("MusicStatus", "OFF");
			MusicController.GetComponent<AudioSource> ().enabled = false;
			PlayButtonClick ();
		} else if (PlayerPrefs.GetString ("MusicStatus") == "OFF") {
			MusicButton.GetComponent<UnityEngine.UI.Image> ().sprite = MusicOnImage;
			PlayerPrefs.SetString ("MusicStatus", "ON");
			MusicController.GetComponent<AudioSource> ().enabled = true;
			PlayButtonClick ();
		}
	}

	/// <summary>
	/// For a hold button: the static NosStat stays true only between the down and the up event.
	/// </summary>
	public void NosBosstButtonDown(){
		PlayerCarExtraEffects.NosStat = true;
	}

	public void NosBoostButtonUp(){
		PlayerCarExtraEffects.NosStat = false;
	}

	public void Decrease(){
		QualitySettings.DecreaseLevel ();
		print (QualitySettings.GetQualityLevel ());

	}

	public void Increase(){
		QualitySettings.IncreaseLevel ();
		print (QualitySettings.GetQualityLevel ());
	}

	public void ShareButton(){
		PlayButtonClick ();
	}

	public void SettingButton(){
		PlayButtonClick ();
		SettingPanel.SetActive (true);
		MainMenuPanel.SetActive (false);
	}

	public void MoreButton(){

		PlayButtonClick ();
	}

	public void CloseButton(){
		PlayButtonClick ();
		SettingPanel.SetActive (false);
		MainMenuPanel.SetActive (true);
	}

	/// <summary>
	/// Unlike the other navigation handlers it plays no click. It clears the frozen time and muted
	/// volume that the practice end trigger sets.
	/// </summary>
	public void practiceNextButton(){
			Application.LoadLevel (2);		
			AudioListener.volume = 1;
			Time.timeScale = 1;
	}

	/// <summary>
	/// Forces wheel steering on all five controllers without hiding the selection panel or updating
	/// controlType.
	/// </summary>
	public void Brake1()
	{
		steer.steeringWheelControl = true;
		steer.useAccelerometerForSteer = false;
		
		steer2.steeringWheelControl = true;
		steer2.useAccelerometerForSteer = false;
		
		steer3.steeringWheelControl = true;
		steer3.useAccelerometerForSteer = false;
		
		steer4.steeringWheelControl = true;
		steer4.useAccelerometerForSteer = false;
		
		steer5.steeringWheelControl = true;
		steer5.useAccelerometerForSteer = false;
	}
	public void Brake(){
	 
		brake.SetActive (true);
	}
	  
	public void ActivateFinishImage(){
		finishImage.SetActive (true);
	}

	/// <summary>
	/// Start and LateUpdate null-check these panels, so a scene may leave some unassigned; the
	/// button handlers assume that the panels they touch are set.
	/// </summary>
	public GameObject MainMenuPanel;
	public GameObject QuitPanel,SettingPanel;
	public GameObject PausePanel,GamePlayPanel,LevelFailedPanel,LevelCompletedPanel;
	public string MainSceneName;
	private AudioSource audio;
	public AudioClip ButtonClickSound;
	public Sprite SoundOnImage,SoundOffImage;
	public Sprite MusicOnImage,MusicOffImage;
	public GameObject SoundButton;
	public GameObject MusicButton;
	public GameObject splashPanel;
	private GameObject MusicController;
	private GameObject StoreManager;
	private int failAds;
	private ControlTypes controlType;
	public RCCCarControllerV2 steer,steer2,steer3,steer4,steer5;
	public GameObject selectionControl;
	public GameObject brake;
	public Transform tiltbrake;
	public GameObject finishImage;
	
}
