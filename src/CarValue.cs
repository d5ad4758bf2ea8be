/*
 * Tracks the remaining value of whichever car the static CarInTrigger.CarNumber selects, shows it
 * and the saved coin balance, and settles it at the end of a run. Update copies the selected car's
 * value to the label each frame. Each collision with a "FootPath"-tagged object takes 5000 off
 * that car's value, and reaching exactly zero flags a health failure. Entering the "End" trigger
 * adds the car's remaining value to the coin balance kept in PlayerPrefs under
 * ConstantClass.Coins_Player_Prefs and flags the level complete. The car values live on this
 * instance, while the failure and completion flags are shared statics.
 */
using UnityEngine;
using UnityEngine.UI;
public class CarValue : MonoBehaviour {
    public  Text                    CarValueText;
    public Text                    CoinsText;
    /// <summary>
    /// Starting values for cars 1 to 5, chosen by CarInTrigger.CarNumber. Each is a multiple of
    /// 5000, so repeated deductions land on zero exactly: car 1 reaches it after 120000 / 5000 = 24
    /// hits, and car 5 after 150.
    /// </summary>
    private int                     CarValue1    = 120000;
    private int                     CarValue2    = 200000; 
    private int                     CarValue3    = 350000; 
    private int                     CarValue4    = 500000;
    private int                     CarValue5    = 750000;

	/// <summary>
	/// Shows the persisted coin balance; GetInt yields 0 if the key was never written.
	/// </summary>
	void Start () {

        CoinsText.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
	}
	
	
	/// <summary>
	/// Mirrors the selected car's value to the label each frame. With CarNumber 0 or outside 1 to
	/// 5, no branch matches and the label keeps its last text.
	/// </summary>
	void Update () {
        if (CarInTrigger.CarNumber == 1) {
            Debug.Log(CarInTrigger.CarNumber);
            CarValueText.text = CarValue1.ToString();
            
          }
        if (CarInTrigger.CarNumber == 2) {
            CarValueText.text = CarValue2.ToString();
          }
        if (CarInTrigger.CarNumber == 3) {
            CarValueText.text = CarValue3.ToString();
          }
        if (CarInTrigger.CarNumber == 4) {
            CarValueText.text = CarValue4.ToString();
          }
        if (CarInTrigger.CarNumber == 5) {
            CarValueText.text = CarValue5.ToString();
          }
	}
    /// <summary>
    /// Only collisions with the "FootPath" tag cost value, and only for the car currently selected;
    /// the else-if chain charges one car per contact.
    /// </summary>
    void OnCollisionEnter(Collision C) {
        Debug.Log("this Collision");
        Debug.Log(C.gameObject.tag);
        if (C.gameObject.tag =="FootPath") {
            Debug.Log("this FootPath");
            if (CarInTrigger.CarNumber == 1) {
                Debug.Log("this Car1 ");
                CarValue1 = CarValue1-5000;
                CarValueText.text = CarValue1.ToString();
                CoinsText.text  = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
                // Testing for equality with zero is enough because the start values and the step
                // share the factor 5000.
                if (CarValue1==0) {
                   ConstantClass.CarValueZero = true;
                    
                }
              }
            else if (CarInTrigger.CarNumber == 2) {
                CarValue2 = CarValue2-5000;
                CoinsText.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
                CarValueText.text = CarValue2.ToString();
        if (CarValue2==0) {
           
            ConstantClass.CarValueZero = true;
        }
              }
            else if (CarInTrigger.CarNumber == 3) {
                CarValue3 = CarValue3-5000;
                CoinsText.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
                        CarValueText.text = CarValue3.ToString();
                if (CarValue3==0) {
            
                    ConstantClass.CarValueZero = true;
                    
                }
              }
            else if (CarInTrigger.CarNumber == 4) {
                CarValue4 = CarValue4 - 5000;
                CoinsText.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
                CarValueText.text = CarValue4.ToString();
                if (CarValue4==0) {
                    
                    ConstantClass.CarValueZero = true;
                    
                }
              }
             else if (CarInTrigger.CarNumber == 5) {
                 CarValue5 = CarValue5-5000;
                 CoinsText.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
                CarValueText.text = CarValue5.ToString();
                 if (CarValue5==0) {
                    
                     ConstantClass.CarValueZero = true;
                     
                 }
              }
        }
        // The flag is static, so once set it fails the level on this and any later collision until
        // something resets it. Clearing CarNumber to 0 stops further deductions and the per-frame
        // label refresh.
        if (ConstantClass.CarValueZero) {
            ConstantClass.isLevelFailed = true;
            ConstantClass.isLevelFailedHealth = true;
            CarInTrigger.CarNumber = 0;
            CarInOutControl.buttonPressed = false;
        }
    }
    /// <summary>
    /// Reaching the "End" trigger pays out the selected car's remaining value. For example, car 2
    /// after 3 footpath hits adds 200000 - 15000 = 185000 coins, and Save writes the new balance to
    /// disk at once.
    /// </summary>
    void OnTriggerEnter(Collider C) {
        if (C.gameObject.tag=="End") {
            if (CarInTrigger.CarNumber == 1) {
                PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs,PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs)+CarValue1);
                CoinsText.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
               PlayerPrefs.Save();
             }
            else if (CarInTrigger.CarNumber == 2) {
                PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs) + CarValue2);
                CoinsText.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
                PlayerPrefs.Save();
            }
            else if (CarInTrigger.CarNumber== 3) {
                PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs) + CarValue3);
                CoinsText.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
                PlayerPrefs.Save();
            }
            else if (CarInTrigger.CarNumber==4) {
                PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs) + CarValue4);
                CoinsText.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
                PlayerPrefs.Save();
            }
            else if (CarInTrigger.CarNumber==5) {
                PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs) + CarValue5);
                CoinsText.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
                PlayerPrefs.Save();
            }
            // Completion is flagged even when no car is selected. Deactivating the trigger object
            // keeps a second entry from paying out again.
            ConstantClass.isLevelCompleted = true;
            CarInOutControl.buttonPressed = false;
            C.gameObject.SetActive(false);
        }
    }
    
}
