/*
 * Lets the first touch drag a UI element sideways, keeping its anchoredPosition.x between -600 and
 * 0.
 */
using UnityEngine;

public class TouchScroll : MonoBehaviour {
	
	public float speed = 1.0f;
	
	private Vector2 pos = new Vector2 (-1, 0);
	private Vector2 pos2 = new Vector2 (-599, 0);
	
	// Use this for initialization
	void Start () {

	}
	// Update is called once per frame 
	void Update () {
		if (Input.touchCount > 0 )
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved )
			{
				Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;

				if (GetComponent<RectTransform>().anchoredPosition.x < 0)
				{
					// A drag is applied only while x is strictly between -600 and 0, and the delta
					// is scaled by 10 × speed.
					if (GetComponent<RectTransform>().anchoredPosition.x > -600)
					{
					transform.Translate (touchDeltaPosition.x * 10f * speed, 0, 0);
					}
				}
			}
		}


		if (GetComponent<RectTransform>().anchoredPosition.x > 0)
		{
			// Overshooting is snapped back to -1 or -599 rather than 0 or -600, so x stays
			// strictly inside the range and the next drag still moves the element.
			GetComponent<RectTransform>().anchoredPosition = pos;  
		}

		if (GetComponent<RectTransform>().anchoredPosition.x < -600)
		{
			GetComponent<RectTransform>().anchoredPosition = pos2;  
		}


		
		
	}
}
