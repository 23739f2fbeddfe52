	using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;


public class practicemode : MonoBehaviour {

	public GameObject practicePanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other){
		
		
		// Matches the object name "end", not its tag. Time and audio are restarted by
		// practiceNextButton.
		if(other.gameObject.name=="end"){
		AudioListener.volume=0;
			Time.timeScale = 0;
			practicePanel.SetActive(true);
		}
}

}
