using UnityEngine;
using UnityEngine.SceneManagement;

public class Levelloader : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Holds the first scene for two seconds before opening Home.
        Invoke("startGame", 2f);

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void startGame()
    {
        SceneManager.LoadScene("Home");
    }
}
