/*
 * Bridges Unity to the Android host activity: each call fetches UnityPlayer.currentActivity and
 * invokes a named Java method on it. Most ad, payment and state calls are gated on the qudao
 * channel, so only the matching build reaches the host. Other scripts reach it through the static
 * instance set in Awake, so it must have woken before they call. The getters cache the host's
 * answer in nStatus, bReward and bJiFei, and return the last cached value when no activity is
 * found. openVideo skips the host entirely and fires videoRewarded when ShowVideo is off.
 */
using UnityEngine;

using UnityEngine.Events;
using UnityEngine.UI;


public class Constant : MonoBehaviour
{

    /// <summary>
    /// Only HUAWEI has an explicit value and the rest count on from it, so OPPO is 2, VIVO 3,
    /// HUAWEI_BANHAO 4 and HUAWEI_HAIWAI 5.
    /// </summary>
    public enum QuDaoType
    {
        TEST = 0,//测试
        HUAWEI = 1,//海外华为
        OPPO,//oppo
        VIVO,//vivo
        HUAWEI_BANHAO, //华为版号
        HUAWEI_HAIWAI,//华为海外
    }
    //Video/////////////////////////////////

    public static bool ShowVideo = true;
    /// <summary>
    /// Each Awake sets this, so if two Constant components wake, the later one becomes the instance
    /// every caller uses.
    /// </summary>
    public static Constant instance;
    public static string Language = "en";

    /// <summary>
    /// Holds the last status read from the host and keeps its previous value when getStatus finds
    /// no activity.
    /// </summary>
    public int nStatus = 0;

    /// <summary>
    /// Awake creates this when the inspector left it unset, so openVideo can invoke it without a
    /// null check.
    /// </summary>
    public UnityEvent videoRewarded;

    public bool bReward=true;
    public bool bJiFei=true;
    public GameObject myguide;
    public static bool firstguide = false;

    /// <summary>
    /// Build channel chosen in the inspector; the gated methods below return early unless it
    /// matches their channel.
    /// </summary>
    public QuDaoType qudao;

    void Awake()
    {

        instance = this;

        Debug.Log("Constant Start");

        if (videoRewarded == null)
        {
            videoRewarded = new UnityEvent();
        }
        // Overwrites any inspector value with the Resources asset; the as-cast gives null if the
        // asset is missing or is not a GameObject.
        myguide = Resources.Load("myguide") as GameObject;
    }
    void Start()
    {
        
    }

    /// <summary>
    /// 0--菜单界面
    /// 1--游戏界面
    /// 2--结束界面
    /// 3--通讯录界面
    /// </summary>
    /// <returns></returns>
    public int getStatus()
    {
        // CallStatic here, and in getReward, getJiFei, clickYS, exit and jumpGame, invokes a
        // static Java method of the activity's class, whereas the ad and payment calls below use
        // Call on the activity instance.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            nStatus = jo.CallStatic<int>("getStatus"); //调用获取返回按钮弹出框状态stus==0奔溃框；1提示退出
        }
        return nStatus;
    }

    public bool getReward()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            bReward = jo.CallStatic<bool>("getReward");
        }
        return bReward;
    }

    public bool getJiFei()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            bJiFei = jo.CallStatic<bool>("getJiFei");
        }
        return bJiFei;
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void clickYS()
    {
        Debug.Log("clickYS");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.CallStatic("clickYS");
        }
    }
    public void exit()
    {
        Debug.Log("exit");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.CallStatic("exit");
        }
    }

    public void jumpGame()
    {
        Debug.Log("JumpGame");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.CallStatic("jumpGame");  //调用退出游戏到合作游戏界面     
        }
    }


    /// <summary>
    /// With ShowVideo off, the reward event fires at once and no ad is shown; otherwise only the
    /// host's openVideo is called and no reward is given here.
    /// </summary>
    public void openVideo()
    {
        Debug.Log("openVideo");
        if (!ShowVideo)
        {
            instance.videoRewarded.Invoke();
            return;
        }

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("openVideo");  //调用弹出全屏视频框     
        }
    }

    /// <summary>
    /// openInsert, openInsertVO and openInsertOP all call the same host method and differ only in
    /// the channel they require, so calling all three in a row reaches the host at most once.
    /// </summary>
    public void openInsert(int num = 0)
    {
        if (instance.qudao != QuDaoType.HUAWEI)
        {
            return;
        }
        Debug.Log("openinsert");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("openInsert", num);  //调用弹出插屏框     
        }
    }

    public void openInsertVO(int num = 0)
    {
        if (instance.qudao != QuDaoType.VIVO)
        {
            return;
        }
        Debug.Log("openInsertVO:" + num);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("openInsert", num);  //调用弹出插屏框     
        }
    }

    public void openInsertOP(int num = 0)
    {
        if (instance.qudao != QuDaoType.OPPO)
        {
            return;
        }
        Debug.Log("openInsertOP" + num);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("openInsert", num);  //调用弹出插屏框     
        }
    }

    public void destroyBanner()
    {
        if (instance.qudao != QuDaoType.OPPO)
        {
            return;
        }
        Debug.Log("destroybanner");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("destroyBanner");  //调用Destroy     
        }
    }
    /// <summary>
    /// Not channel-gated; setScene(1) is sent immediately before openBanner on every channel.
    /// </summary>
    public void openBanner()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("setScene", 1);  //调用重设场景     
            jo.Call("openBanner");
        }
    }




    /// <summary>
    /// budan and pay reach the host only on the HUAWEI_BANHAO channel, and num is passed through
    /// unchanged.
    /// </summary>
    public void budan()
    {
        if (instance.qudao != QuDaoType.HUAWEI_BANHAO)
        {
            return;
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("init2");  //调用补单判断     
        }
    }

    public void pay(int num = 0)
    {
        if (instance.qudao != QuDaoType.HUAWEI_BANHAO)
        {
            return;
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("pay", num);  //调用内购     
        }
    }

    /// <summary>
    /// Not gated by channel, unlike the insert calls.
    /// </summary>
    public void gameOver()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("gameOver");  //调用插屏
        }
    }

    /// <summary>
    /// changeState serves VIVO and changeStateOP serves OPPO with the same host method, so callers
    /// such as MyButtonClick call both with the same number. With qudao OPPO, for example,
    /// changeState(2) does nothing while changeStateOP(2) sends 2.
    /// </summary>
    public void changeState(int num)
    {
        //0-首页；1-selectScene，2-GamePlay
        if (instance.qudao != QuDaoType.VIVO)
        {
            return;
        }
        Debug.Log("changeState" + num);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("changeState", num);  //调用changeState函数，传入状态
        }
    }

    public void changeStateOP(int num)
    {
        //0-首页；1-selectScene，2-GamePlay
        if (instance.qudao != QuDaoType.OPPO)
        {
            return;
        }
        Debug.Log("changeStateOP" + num);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("changeState", num);  //调用changeState函数，传入状态
        }
    }


    /// <summary>
    /// The text is written to the Unity log as well as sent to the host's showTip.
    /// </summary>
    public void showTip(string num)
    {
        Debug.Log(num);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        if (jo != null)
        {
            jo.Call("showTip", num);
        }
    }

}
