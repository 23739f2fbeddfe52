	using UnityEngine;

/// <summary>
/// Shows the game-over object when the opponent reaches "finish", unless the player has already
/// completed the level.
/// </summary>
public class enemyfinishcollider : MonoBehaviour {

	// Use this for initialization
	public static enemyfinishcollider instance;
	public GameObject gameover;
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnTriggerEnter(Collider other){
		// Uses finishcollider.instance, so that component must have run Start first or this is
		// null.
		if(!finishcollider.instance.levelcompleted.activeInHierarchy)
		{
			if(other.gameObject.tag=="finish")
			{
			gameover.SetActive(true);
			}
		}
	}
}
