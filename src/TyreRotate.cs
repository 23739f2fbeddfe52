using UnityEngine;

public class TyreRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        // Spins 10 degrees per frame, so the speed depends on frame rate.
        transform.Rotate(10f, 0 ,0);

    }
}
