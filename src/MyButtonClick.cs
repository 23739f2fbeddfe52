/*
 * Button handlers that forward to Constant.instance. Starting the game loads the scene index saved
 * under "loadformleft" (2 when unset) and reports state 2 through both the VIVO and the OPPO
 * channel calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MyButtonClick : MonoBehaviour
{
    public GameObject TeachPanel;


    public void onExitClick()
    {
        Constant.instance.exit();
    }
    public void onJumpGameClick()
    {
        Constant.instance.jumpGame();//跳转到合作游戏界面
    }
    public void onYSClick()
    {
        Constant.instance.clickYS();//跳转到隐私政策界面
    }

    public void onStartGame()
    {
        SceneManager.LoadScene(PlayerPrefs.GetInt("loadformleft", 2));
        Constant.instance.changeState(2);
        Constant.instance.changeStateOP(2);
    }

    public void onReward()
    {
        Constant.instance.openVideo();
    }

    public void enterTeach()
    {
        // Opening the guide panel reports the same game state 2 as starting a game.
        TeachPanel.SetActive(true);
        Constant.instance.changeState(2);
        Constant.instance.changeStateOP(2);
    }
}
