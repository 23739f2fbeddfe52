using UnityEngine;

public class MyGame : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Only VIVO is told; OPPO gets no state from this scene.
        Constant.instance.changeState(2);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
