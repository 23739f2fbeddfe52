	using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Moves one unit forward per frame, so the speed depends on the frame rate.
		transform.Translate (0, 0, 1);
	}

	void LateUpdate(){
		Vector3 position = transform.position;
		// Snaps to the terrain height after movement; this needs an active Terrain, or it throws.
		position.y = Terrain.activeTerrain.SampleHeight(transform.position);
		transform.position = position;
	}
}
