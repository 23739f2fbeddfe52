using UnityEngine;

public class Myfinish : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // The end screen reports state 3.
        Constant.instance.changeState(3);
        Constant.instance.changeStateOP(3);

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
