using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Resets time in case the previous scene was paused.
        Time.timeScale = 1;
        if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
        {
            GetComponent<AudioSource>().enabled = true;
        }
        Invoke("showad", 2f);
        Invoke("loadlevel", 4f);
    }
    void showad()
    {
        // Each of these reaches the host only on its own channel.
        Constant.instance.openInsert();
        Constant.instance.openInsertVO();
        Constant.instance.openInsertOP();
    }
    void loadlevel()
    {
        Application.LoadLevel(2);

        // Tells the host the game has started; this only reaches the host on the VIVO channel.
        Constant.instance.changeState(2);//游戏开始gamestart
    }
}
