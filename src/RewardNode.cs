using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 激励视频奖励组件
/// </summary>
public class RewardNode : MonoBehaviour {

    void Start()
    {
        // Kept across scene loads so the host can still reach it after the scene changes.
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// 设置奖励
    /// </summary>
    public void RewardSuccess(){
        // Without a StoreManager in the loaded scene the coins go straight to the saved cash.
        StoreManager store = FindObjectOfType<StoreManager>();
        if (store != null)
            store.RewardCoins();
        else
            PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") + 10000);
    }
}
