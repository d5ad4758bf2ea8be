/*
 * Holds game-wide state as static fields that the selection, car and gameplay scripts read and
 * write across scenes, since statics outlive scene loads within a run. Its Start clears the
 * temporary completion counter, the zero-value flag and the five stolen-car flags whenever an
 * object carrying it starts.
 */
using UnityEngine;

public class ConstantClass : MonoBehaviour {
   /// <summary>
   /// PlayerPrefs key under which the coin balance is stored and read by every script that touches
   /// coins.
   /// </summary>
   public static string             Coins_Player_Prefs          = "Coin";
   public static bool               isFail                       = true; 
   public static int                LevelNumber                 = 1;
   public static int                Level                       = 1;
   public static string             Car_Last_Unlock             = string.Empty;
   public static string             Player_Last_Unlock          = string.Empty;
   public static int                currentUnlockedLevel        = 1;
   public static float              mytime                      = 2000f;
   /// <summary>
   /// GameControllerScript flags completion when this equals LevelCompleteCounterTemp. Temp is
   /// reset to 0 in several places, so the -1 default does not match it.
   /// </summary>
   public static int                LevelCompleteCounter        = -1;
   public static float              senstivity                  = 0.5f;

   public static bool C1Stolen;

   public static bool C2Stolen;
   public static bool C3Stolen;
   public static bool C4Stolen;
   public static bool C5Stolen;
   public static bool CheckFlag;
   public static bool CarValueZero;
   public static int   CarActive;
   public static int       Coins;  
   public static bool      isSuccess;
   public static int       LevelCount; 
   public static int       GunValue;
   public static bool      GamePlayPopUps;
   public static bool      isLevelCompleted;
   public static bool      isLevelFailed;
   public static bool      isLevelFailedTime;
   public static bool      isLevelFailedHealth;
   public static bool      isLevelFailedBusted;
   public static bool      isLevelPaused;
   public static int       LevelCompleteCounterTemp;
   public static bool isDead;

 

    void Start() {
        LevelCompleteCounterTemp = 0;
        CarValueZero = false;
        C1Stolen = false;
        C2Stolen=false;
        C3Stolen=false;
        C4Stolen=false;
        C5Stolen=false;
    }
	
	void Update () {
       
	}
}
