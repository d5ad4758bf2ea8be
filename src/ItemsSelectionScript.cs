/*
 * Runs the item menu. Escape or the Back button returns to the main menu, while the Car and
 * Character buttons load their selection scenes, each with a click sound.
 */
using UnityEngine;
using UnityEngine.UI;


public class ItemsSelectionScript : MonoBehaviour {
    public AudioSource ClickSound;
    public AudioSource PopUpSound;
    void Update () {

                //*********** Android First/Escape Back Button ***************
        if (Input.GetKeyDown(KeyCode.Escape)) {
                        Debug.Log("Escape Pressed");
                        ButtonClick();
                        Application.LoadLevel("MainMenu");
                    }
	}
	
    /// <summary>
    /// Dispatches on the button's tag; any tag other than these three does nothing.
    /// </summary>
    public void ItemsButtonHandler (Button ItemsButton) {
        if (ItemsButton.tag=="Car") {
                        Debug.Log("Car Pressed");
                         ButtonClick();
                        Application.LoadLevel("CarsSelection");
                    }
        if (ItemsButton.tag=="Character") {
                         Debug.Log("Character Pressed");
                         ButtonClick();
                         Application.LoadLevel("CharactersSelection");
                        }
              if (ItemsButton.tag=="Back") {
                         Debug.Log("Back Pressed");
                         ButtonClick();
                        Application.LoadLevel("MainMenu");
                    }
	}   
      void ButtonClick () {
        ClickSound.Play();
      }
      void PopUp() {
        PopUpSound.Play();
      }
}
