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
        // Needs a StoreManager in the loaded scene, or it throws.
        FindObjectOfType<StoreManager>().RewardCoins();
    }
}
