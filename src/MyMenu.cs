using UnityEngine;

public class MyMenu : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Menu state 1 is sent to both channels.
        Constant.instance.changeState(1);
        Constant.instance.changeStateOP(1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
