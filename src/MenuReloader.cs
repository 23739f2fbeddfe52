using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuReloader : MonoBehaviour {

    public GameObject MainCam;

	// Use this for initialization
	void Start () {

        Invoke("getCam", 1f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Ground")
        {
            // Falling onto the ground reloads the menu scene.
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    void getCam()
    {
        // Enabled after a second so the camera doesn't start before the car exists.
        MainCam.GetComponent<RCCCarCamera>().enabled = true;
    }
}
