	using UnityEngine;

/// <summary>
/// Shows the time scale once, at start, and does not update it later.
/// </summary>
public class timecheck : MonoBehaviour {

	// Use this for initialization
	public UnityEngine.UI.Text timeText;
	void Start () {
		timeText.text = Time.timeScale + "";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
