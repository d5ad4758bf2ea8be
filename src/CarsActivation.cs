/*
 * Turns on the car objects the player has unlocked when the scene starts, reading the PlayerPrefs
 * keys "Locked0" to "Locked4" for cars 1 to 5.
 */
using UnityEngine;

public class CarsActivation : MonoBehaviour {
    public  GameObject Car1;
    public  GameObject Car2;
    public  GameObject Car3;
    public  GameObject Car4;
    public  GameObject Car5;


	// Use this for initialization
	void Start () {
        
        
        // Only a stored 1 activates a car. A missing key reads as 0, and nothing here deactivates
        // a car that is already active in the scene.
        if (PlayerPrefs.GetInt("Locked0") == 1) {
            Car1.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Locked1") == 1) {
            Car2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Locked2") == 1) {
            Car3.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Locked3") == 1) {
            Car4.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Locked4") == 1) {
            Car5.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
