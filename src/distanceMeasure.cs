	using UnityEngine;

public class distanceMeasure : MonoBehaviour {

	// Use this for initialization
	void Start () {
		lastPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Adds the distance moved since the previous frame; for example, 0.5 and then 0.7 gives a
		// total of 1.2.
		distanceTravelled = distanceTravelled + Vector3.Distance (transform.position, lastPosition);

		lastPosition = transform.position;

		print ("Total Distance... " + distanceTravelled);
	}
	private float distanceTravelled;
	private Vector3 lastPosition;
}
