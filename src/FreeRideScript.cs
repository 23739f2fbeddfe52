/*
 * Builds an endless track. Each NextCol trigger spawns a slide copy at the LastPoint marker,
 * removes that marker and later finds a new one. Old slides are destroyed on a delay, and hitting
 * an object tagged Ground reloads the scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class FreeRideScript : MonoBehaviour {

    public GameObject freeSlide;
    public GameObject targetPoint;
    GameObject currentSlide;
    Queue<GameObject> spawnedSlides = new Queue<GameObject>();

    // Use this for initialization
    void Start () {
        targetPoint = GameObject.Find("LastPoint");
        currentSlide = GameObject.Find("FreeRideSlide");
		
	}
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.name == "NextCol")
        {
            spawnedSlides.Enqueue(Instantiate(freeSlide, targetPoint.transform.position, targetPoint.transform.rotation));
            // Removing the reached marker keeps the delayed GameObject.Find from returning it
            // again.
            Destroy(targetPoint);
            Invoke("GetNextTarget", 5f);
            // Timeline per trigger: the new target is found 5 s later, currentSlide is destroyed
            // at 20 s, and the next queued slide becomes currentSlide at 25 s.
            Invoke("DestroySlide", 20f);
        }
        if (other.gameObject.tag == "Ground")
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
    void GetNextTarget()
    {
        targetPoint = GameObject.Find("LastPoint");
    }
    void DestroySlide()
    {
        Destroy(currentSlide);
        Invoke("getnewSlide", 5f);
    }
    void getnewSlide()
    {
        // Slides are removed in the order they were spawned, however many are out at once.
        currentSlide = spawnedSlides.Dequeue();
    }
}
