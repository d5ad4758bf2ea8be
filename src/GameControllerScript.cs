/*
 * Drives a gameplay scene's pause, help and end-of-level flow, together with the interstitial ads
 * around it. Start clears the shared static flags in ConstantClass and related scripts, since they
 * survive scene loads. The help popup is treated as open until the player closes it or a
 * ten-second coroutine does. Each frame, Update handles Escape and then polls isLevelCompleted and
 * isLevelFailed, which other scripts set; the first time either is seen, it starts WaitLevel,
 * which after one second shows the matching dialog, freezes time and shows an ad. Buttons route
 * through GamePlayButtonHandler by tag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameControllerScript : MonoBehaviour {

    public GameObject HealthFail;
    public GameObject BustedFail;
    public GameObject TimeFail;
    public GameObject SuccessDialog;
    public GameObject FailDialog;
    public GameObject PauseDialog;
    public AudioSource PopUpSound;
    public AudioSource ClickSound;
    public AudioSource SuccessMusic;
    public AudioSource FailMusic;
    public GameObject HelpPopUp;
    public bool isHelpPressed;
    /// <summary>
    /// Latches that make LevelComplete and LevelFail start WaitLevel only once per scene instance,
    /// even though the static flags stay set.
    /// </summary>
    bool CheckFlagLevelComplete;
    bool CheckFlagLevelFail;

	/// <summary>
	/// Loads the three interstitials in Awake, which runs before any Start, so they are requested
	/// before the selection ad is shown in Start and before the pause and end paths use theirs.
	/// </summary>
	void Awake() {

        MoPubAds.loadAd(MoPubAds._interstitialOnPause);
        MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
    }


	void Start () {
        
          // Closes the help popup after ten seconds unless the player closed it first. The wait
          // uses scaled time, so a pause stretches it.
          StartCoroutine(Wait(10f));            
                    AGameUtils.initAnalytics ();
                    AGameUtils.LogAnalyticEvent("Message");
        MoPubAds.hideBanner();
                    ConstantClass.GamePlayPopUps              = false;            // GameplayPopUps Off
                    ConstantClass.isLevelCompleted            = false;            // Level Completed Off
                    ConstantClass.isLevelFailed               = false;            // Level Failed Off
                    ConstantClass.isLevelPaused               = false;            // Level Paused Off
                    ConstantClass.isLevelFailedTime           = false;            // Level Failed Time Off
                    ConstantClass.isLevelFailedHealth         = false;            // Level Failed Health Off
                    ConstantClass.isLevelFailedBusted         = false;            // Level Failed Busted Off  
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
        // Help counts as open from the start, which makes the first Escape close it instead of
        // pausing.
        isHelpPressed = true;
        ConstantClass.LevelCompleteCounterTemp = 0;
        ConstantClass.CarValueZero = false;
                    ConstantClass.C1Stolen  = false;
                    ConstantClass.C2Stolen  = false;
                    ConstantClass.C3Stolen  = false;
                    ConstantClass.C4Stolen  = false;
                    ConstantClass.C5Stolen  = false;
                    // Also resets state owned by other scripts: no car is selected and the car
                    // button is cleared.
                    CarInOutControl.buttonPressed = false;
                    CarInTrigger.CarNumber = 0;
	}
	
	void Update () {
        
                // Escape pauses only when no popup is showing and help is closed. With help open
                // it closes help instead, and while another popup is up it does nothing.
                if (Input.GetKeyDown(KeyCode.Escape)) {
                        if (Input.GetKeyDown(KeyCode.Escape) && !ConstantClass.GamePlayPopUps && !isHelpPressed) {
                            GetComponent<AudioSource>().Stop();
                            ButtonClick();
                            ConstantClass.isLevelPaused = true;                            // Pause Button On
                            Debug.Log("PauseButton Clicked");
                            // A timeScale of 0 stops physics and scaled-time waits; Resume,
                            // Restart, Next and Home set it back to 1.
                            Time.timeScale                  =   0;
                            PauseDialog.SetActive(true);
                            PopUp();
                            ConstantClass.GamePlayPopUps = true;
                            MoPubAds.showAd(MoPubAds._interstitialOnPause);
                            // GameplayPopUps On
                            }
                        else if (Input.GetKeyDown(KeyCode.Escape) && isHelpPressed ) {
                                HelpPopUp.SetActive(false);
                                isHelpPressed = false;
                            }
                    }      
             // Completion is checked before failure. If both flags are set in the same frame, each
             // check starts its own WaitLevel.
             if (!CheckFlagLevelComplete) {
                LevelComplete();
                }   
             if (!CheckFlagLevelFail) {
                LevelFail();
              }
             // Runs after the checks, so a completion it flags is picked up on the next frame.
             LevelCompleteCounter();
	}
   
// ******  Button Handler For GamePlay ******
    public void GamePlayButtonHandler  (Button GamePlayButton) {
            // Pause requires that no popup is showing; the other tags are handled regardless of
            // that flag.
            if (!ConstantClass.GamePlayPopUps && GamePlayButton.tag=="Pause") {                         // Pause Button
                        Debug.Log("PauseButton Clicked");
                        GetComponent<AudioSource>().Stop();
                        ButtonClick();
                        ConstantClass.isLevelPaused       =   true;                        // Pause Button On
                        Time.timeScale                    =   0;
                        PauseDialog.SetActive(true);
                        PopUp();
                        ConstantClass.GamePlayPopUps      = true;
                        MoPubAds.showAd(MoPubAds._interstitialOnPause);
                        // GameplayPopUps On
                    }
            if (GamePlayButton.tag=="Resume") {            // Resume Button
                    MoPubAds.hideBanner();
                    GetComponent<AudioSource>().Play();
                    ButtonClick();
                    Debug.Log("Resume Clicked");
                    Time.timeScale                      =   1;
                    PauseDialog.SetActive(false);
                    ConstantClass.GamePlayPopUps        = false;                      // GameplayPopUps Off       
                    ConstantClass.isLevelPaused         = false;                      // Level Paused Off

                }
                // Static state survives the reload, so without this reset the flags from the
                // finished or failed run would carry into the restarted scene.
                if (GamePlayButton.tag == "Restart") {             //Restart Button
                    ButtonClick();
                    Debug.Log("Restart Clicked");
                    ConstantClass.GamePlayPopUps      = false;                      // GameplayPopUps Off
                    Time.timeScale                    = 1;
                    Debug.Log(Application.loadedLevel);
                    ConstantClass.LevelCompleteCounterTemp = 0;
                    ConstantClass.CarValueZero = false;
                    ConstantClass.C1Stolen = false;
                    ConstantClass.C2Stolen = false;
                    ConstantClass.C3Stolen = false;
                    ConstantClass.C4Stolen = false;
                    ConstantClass.C5Stolen = false;
                    CarInOutControl.buttonPressed = false;
                      // Reloads the current scene by its index.
                      Application.LoadLevel(Application.loadedLevel);
                }
                if (GamePlayButton.tag=="Next") {              // Next Button
                    ButtonClick();
                    Debug.Log("Next Clicked");
                    Application.LoadLevel("ItemsSelection");
                    ConstantClass.GamePlayPopUps      = false;                      // GameplayPopUps Off
                    Time.timeScale                    = 1;
                }
                if (GamePlayButton.tag=="Home") {              // MainMenu Button
                    ButtonClick();
                    Debug.Log("Home Clicked");
                    Application.LoadLevel("MainMenu");
                    ConstantClass.GamePlayPopUps      = false;                      // GameplayPopUps Off
                    Time.timeScale                    = 1;
                }
                if (GamePlayButton.tag=="Items") {               // Items Button
                    ButtonClick();
                    Debug.Log("Items Clicked");
                    Application.LoadLevel("ItemsSelection");
                }
                if (GamePlayButton.tag== "Success") {
                    ButtonClick();
                    Debug.Log("Success Clicked");
                    ConstantClass.isSuccess = true;
                }
                if (GamePlayButton.tag=="Fail") {
                    ButtonClick();
                    Debug.Log("Fail Clicked");
                    ConstantClass.isFail=true;
                }
                if (GamePlayButton.tag=="Damage") {
                }
                // Help and Close2 toggle the help popup. Close2 acts only while help is open, and
                // closing help re-enables Escape pausing.
                if (GamePlayButton.tag=="Help") {
                
                    ButtonClick();
                  Debug.Log("Help Clicked");
                    HelpPopUp.SetActive(true);
                    
                    isHelpPressed = true;
                }
                if (GamePlayButton.tag=="Close2"  &&  isHelpPressed) {
                    ButtonClick();
                  Debug.Log("Cross Clicked");
                    HelpPopUp.SetActive(false);
                    isHelpPressed = false;
                }
          }
          void ButtonClick () {
            ClickSound.Play();
          }
    
          void PopUp() {
            PopUpSound.Play();
          }
          void LevelCompleteCounter() {
              // Flags completion when the two counters match; WaitLevel zeroes the temporary one.
              if (ConstantClass.LevelCompleteCounter == ConstantClass.LevelCompleteCounterTemp) {
                  ConstantClass.isLevelCompleted  = true;
                  // Level Completed On
              }
          }
          /// <summary>
          /// Unlocks the next level when the finished level is the latest unlocked one. With
          /// LevelNumber 3 and a stored value of 3 under ConstantClass.Player_Last_Unlock, the
          /// stored value becomes 4; replaying level 2 leaves it alone.
          /// </summary>
          void  LevelComplete() {
            if (ConstantClass.isLevelCompleted) {
              StartCoroutine(WaitLevel(1f));               
              CheckFlagLevelComplete = true;
              Debug.Log(ConstantClass.LevelNumber+""+PlayerPrefs.GetInt(ConstantClass.Player_Last_Unlock));
              if (ConstantClass.LevelNumber ==PlayerPrefs.GetInt(ConstantClass.Player_Last_Unlock)) {
                Debug.Log("This");
                PlayerPrefs.SetInt(ConstantClass.Player_Last_Unlock, PlayerPrefs.GetInt(ConstantClass.Player_Last_Unlock)+1);
                PlayerPrefs.Save();
              }
              
            }
          }
          void  LevelFail() {
            if (ConstantClass.isLevelFailed) {
               StartCoroutine(WaitLevel(1f));               
                CheckFlagLevelFail = true;
            }
          }
                /// <summary>
                /// Waits one second of scaled time, then shows the success dialog, the failure
                /// dialog with one panel per recorded reason, or both if both flags are set. The
                /// reason flags are cleared after use. isLevelCompleted and isLevelFailed stay set,
                /// and the CheckFlag latches keep Update from starting this again.
                /// </summary>
                IEnumerator WaitLevel(float waitTime) {
                ConstantClass.LevelCompleteCounterTemp = 0;
                Debug.Log("In coroutine of levels ");
                     yield return new WaitForSeconds(waitTime);
                        if (ConstantClass.isLevelCompleted) {
                              SuccessDialog.SetActive(true);
                              Debug.Log("LevelComplete");
                              ConstantClass.isLevelCompleted  = true;
                              // Level Completed On
                              SuccessMusic.Play();
                              GetComponent<AudioSource>().Stop();
                           }
                        if (ConstantClass.isLevelFailed) {
                                if (ConstantClass.isLevelFailedTime) {
                                  TimeFail.SetActive(true);
                                  ConstantClass.isLevelFailedTime = false;
                                }
                                if (ConstantClass.isLevelFailedBusted) {
                                  BustedFail.SetActive(true);
                                  ConstantClass.isLevelFailedBusted = false;
                                }
                                if (ConstantClass.isLevelFailedHealth) {
                                  HealthFail.SetActive(true);
                                  ConstantClass.isLevelFailedHealth = false;
                                }
                          
                          FailDialog.SetActive(true);
                          Debug.Log("LevelFailed");
                          FailMusic.Play();
                          GetComponent<AudioSource>().Stop();
                        }
                        // Freezing time and raising GamePlayPopUps here blocks both Escape pausing
                        // and the Pause button while the end dialog is up.
                        Time.timeScale = 0;
                        ConstantClass.GamePlayPopUps = true;
                        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                        // GameplayPopUps  On
                }
                /// <summary>
                /// Timer for the opening help popup. It closes help even if the player reopened it
                /// with the Help button in the meantime.
                /// </summary>
                IEnumerator Wait(float waitTime) {
                  yield return new WaitForSeconds (waitTime);
                  HelpPopUp.SetActive(false);
                  isHelpPressed = false;
              }
}
