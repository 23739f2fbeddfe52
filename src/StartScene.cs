/*
 * Runs once at startup after the first scene loads, and switches to splashscene1 unless that scene
 * is already active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScene : MonoBehaviour {

    [RuntimeInitializeOnLoadMethod]
    static void Initialize()
    {
        string SceneName = "splashscene1";


        if (SceneManager.GetActiveScene().name.Equals(SceneName) )
        {
            return;
        }
        SceneManager.LoadScene(SceneName);
    }
}
