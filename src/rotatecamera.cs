	using UnityEngine;

/// <summary>
/// Copies the main camera's rotation to Camera1 every frame, so Camera1 turns with it.
/// </summary>
public class rotatecamera : MonoBehaviour {

	// Use this for initialization
	public GameObject Camera1;
	public GameObject CameraMain;
	Quaternion MainRotation;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		MainRotation = CameraMain.transform.rotation;
		Camera1.transform.rotation = MainRotation;
	}
}
