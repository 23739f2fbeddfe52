/*
 * Drives speed visuals and the nitro boost for the player car in LateUpdate. Speed is parsed from
 * the KMH label text. Rear wheels swap between static and spinning meshes at 50, and speed lines
 * turn on at 90 and off below 80. While the static NosStat is true, the NosBar fill drains, gas is
 * forced to full, and top speed and torque are raised; the values saved in Start come back when
 * the bar empties or NosStat is cleared. NosPickup triggers refill the bar.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

public class PlayerCarExtraEffects : MonoBehaviour {

    GameObject RL1, RR1, RL1F, RR1F;
    int speed;
    GameObject CurrentSpeed;
    GameObject SpeedEffect;
    GameObject NosBar;
    GameObject PlayerCar;
    /// <summary>
    /// Public and static, so it is shared by all instances and can be set from outside; this class
    /// only ever sets it false.
    /// </summary>
    public static bool NosStat = false;
    GameObject NosBoost;

    GameObject MainCamera;

    AudioClip BoostSound;

    GameObject levelManager;

    /// <summary>
    /// Original controller limits, captured in Start and written back whenever a boost ends.
    /// </summary>
    float maxspeed, enginetorque;

    int pickup;


    void Start()
    {
        maxspeed = gameObject.GetComponent<RCCCarControllerV2>().maxspeed;
        enginetorque = gameObject.GetComponent<RCCCarControllerV2>().engineTorque;
        MainCamera = GameObject.Find("RCCMainCamera");
        levelManager = GameObject.Find("LevelManager");
        NosBoost = GameObject.Find("NosBoost");
        // GameObject.Find only returns active objects, so NosBoost and NatureLines must be active
        // in the scene at load; they are hidden right after lookup.
        NosBoost.SetActive(false);
        PlayerCar = GameObject.Find("PlayerCar");
        NosBar = GameObject.Find("NosBar");
        CurrentSpeed = GameObject.Find("KMH Label");
        SpeedEffect = GameObject.Find("NatureLines");
        RL1 = GameObject.Find("Wheel_RL1");
        RR1 = GameObject.Find("Wheel_RR1");
        RL1F = GameObject.Find("Wheel_RL1F");
        RR1F = GameObject.Find("Wheel_RR1F");
        SpeedEffect.SetActive(false);
    }
	
	// Update is called once per frame
	void LateUpdate () {

        // The label must hold a plain integer; any other text makes int.Parse throw.
        speed = int.Parse(CurrentSpeed.GetComponent<Text>().text);

        if (speed >= 50f)
        {
            // The enabled check makes the mesh swap happen once per crossing of 50, not every
            // frame.
            if (RL1.GetComponent<MeshRenderer>().enabled == true)
            {
                RL1.GetComponent<MeshRenderer>().enabled = false;
                RR1.GetComponent<MeshRenderer>().enabled = false;
                RR1F.GetComponent<MeshRenderer>().enabled = true;
                RL1F.GetComponent<MeshRenderer>().enabled = true;
                RR1F.GetComponent<TyreRotate>().enabled = true;
                RL1F.GetComponent<TyreRotate>().enabled = true;
            }

            // From 80 to 89 the lines keep their current state: rising to 95 turns them on,
            // falling back to 85 leaves them on, and only below 80 are they turned off.
            if (speed >= 90f && !SpeedEffect.activeInHierarchy)
            {
                SpeedEffect.SetActive(true);
            }
        }
        if (speed >= 00 && speed < 50 && RL1.GetComponent<MeshRenderer>().enabled == false)
        {
            SpeedEffect.SetActive(false);
            RL1.GetComponent<MeshRenderer>().enabled = true;
            RR1.GetComponent<MeshRenderer>().enabled = true;
            RR1F.GetComponent<MeshRenderer>().enabled = false;
            RL1F.GetComponent<MeshRenderer>().enabled = false;
            RR1F.GetComponent<TyreRotate>().enabled = false;
            RL1F.GetComponent<TyreRotate>().enabled = false;
        }
        if (speed < 80 && SpeedEffect.activeInHierarchy)
        {
            SpeedEffect.SetActive(false);
        }

        if (NosStat == true)
        {
            // The drain is per frame, not per second: a full bar of 1 empties in 334 frames, since
            // 1/0.003 is about 333.3.
            NosBar.GetComponent<Image>().fillAmount -= 0.003f;

            PlayerCar.GetComponent<RCCCarControllerV2>().gasInput = 1f;

            // Runs only on the first boosted frame, while NosBoost is still hidden.
            if (NosBoost.activeInHierarchy == false)
            {
                NosBoost.SetActive(true);
                MainCamera.GetComponent<MotionBlur>().enabled = true;
                if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
                {
                    levelManager.GetComponent<AudioSource>().enabled = true;
                }
                gameObject.GetComponent<RCCCarControllerV2>().maxspeed = 300f;
                gameObject.GetComponent<RCCCarControllerV2>().engineTorque = 4500f;
            }

            if (NosBar.GetComponent<Image>().fillAmount <= 0f)
            {
                // Clearing NosStat lets the block below hide NosBoost in the same frame.
                NosStat = false;
                MainCamera.GetComponent<MotionBlur>().enabled = false;
                if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
                {
                    levelManager.GetComponent<AudioSource>().Stop();
                    levelManager.GetComponent<AudioSource>().enabled = false;
                }
                gameObject.GetComponent<RCCCarControllerV2>().engineTorque = enginetorque;
                gameObject.GetComponent<RCCCarControllerV2>().maxspeed = maxspeed;
            }

        }

        // Also catches NosStat being cleared from outside, restoring the saved maxspeed and
        // torque.
        if (NosStat == false && NosBoost.activeInHierarchy == true)
        {
             NosBoost.SetActive(false);
             MainCamera.GetComponent<MotionBlur>().enabled = false;
             if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
             {
                 levelManager.GetComponent<AudioSource>().enabled = false;
             }
            gameObject.GetComponent<RCCCarControllerV2>().engineTorque = enginetorque;
            gameObject.GetComponent<RCCCarControllerV2>().maxspeed = maxspeed;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "NosPickup")
        {
            Destroy(other.gameObject);
            pickup += 1;
            // Image clamps fillAmount to 0..1, so four pickups fill an empty bar and any amount
            // past full is lost.
            NosBar.GetComponent<Image>().fillAmount = NosBar.GetComponent<Image>().fillAmount + 0.25f;
        }
    }

    void GetMainCam()
    {
        MainCamera = GameObject.Find("RCCMainCamera");
    }

}
