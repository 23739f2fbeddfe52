	using UnityEngine;

/// <summary>
/// Moves this car to the nearest object tagged "Respawn" when it touches "Ground".
/// </summary>
public class opponentRespawn : MonoBehaviour {

	public GameObject[] spawnPoints;
	void Start () {
		// Reads spawnPoints[0] before the array is replaced by the tag search, so the inspector
		// array must not be empty.
		curentSpawnPoint = spawnPoints [0];
		opponentCar = gameObject;
		
		spawnPoints = GameObject.FindGameObjectsWithTag ("Respawn");
	}
	
///	<summary>
///   Calculating min distance from car position to respawn position
///   then respawn this car to the nearest
///	</summary>

	
	public void Respawn(){
		
		for(int a=0; a < spawnPoints.Length; a++)
		{
			
			// Linear search for the minimum distance; the car is moved only on the final pass.
			if (a == 0) {//first time checking for one position
				currentMinDistance = Vector3.Distance (spawnPoints[0].transform.position, opponentCar.transform.position);//first position is the starting minimum distance
				curentSpawnPoint = spawnPoints[0];
				
			}
			if (a > 0 || spawnPoints.Length == 1) {//a begins from 1 to check other respawns distance from the car, or is 0 when there is only one
				
				currentDistance = Vector3.Distance (spawnPoints[a].transform.position, opponentCar.transform.position);
				
				if (currentDistance < currentMinDistance) {//updating min distance with new smaller distance and giving this position to respawn
					currentMinDistance = 	currentDistance;
					curentSpawnPoint = spawnPoints[a];
				
				}
				//then respawn at the end of the last loop for min
				
				if(a==spawnPoints.Length-1)
				{
					
					// Lifts the car one unit above the point so it does not drop into the ground.
					respawnPosition = new Vector3 (curentSpawnPoint.transform.position.x, curentSpawnPoint.transform.position.y + 1, curentSpawnPoint.transform.position.z);
					opponentCar.transform.position = respawnPosition;
					
					
					// Faces the spawn point's direction, turned 30 degrees to the left.
					rotation = Quaternion.Euler (curentSpawnPoint.transform.eulerAngles.x, curentSpawnPoint.transform.eulerAngles.y - 30, curentSpawnPoint.transform.eulerAngles.z);
					opponentCar.transform.rotation = rotation;
					
				}
				
				
				
			}
		}
	}


	private float currentMinDistance;
	private float currentDistance;
	private GameObject curentSpawnPoint;
	GameObject opponentCar;
	Quaternion rotation;
	Vector3 respawnPosition;
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Ground") {
			Respawn();		}
	}
}
