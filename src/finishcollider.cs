	using UnityEngine;

/// <summary>
/// Mirrors enemyfinishcollider: whichever car reaches "finish" first locks out the other result.
/// </summary>
public class finishcollider : MonoBehaviour {

	// Use this for initialization
	public static finishcollider instance;
	public GameObject levelcompleted;
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void OnTriggerEnter(Collider other){
		if(!enemyfinishcollider.instance.gameover.activeInHierarchy)
		{
			if(other.gameObject.tag=="finish")
			{
			levelcompleted.SetActive(true);
		print("level completedddddddddd");
			}
	}
	}
	
}
