/*
 * Runs the character selection screen. Arrow buttons step through three characters, showing one
 * object from CharacterArray with its price and its texture on a shared material, and record the
 * choice in HeroActivation.HeroNumber for the gameplay scene. Each frame, Update reads the unlock
 * key ("LockedC0" to "LockedC2") for the character on show and switches the lock text, the lock
 * button's label and tag, and the Next button to match. Unlocking spends the coin balance stored
 * under ConstantClass.Coins_Player_Prefs and writes the matching key to 1, which the next Update
 * picks up. Every button routes through one handler that dispatches on the clicked button's tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectionScript : MonoBehaviour {
   
    /// <summary>
    /// Unlock prices for characters 0, 1 and 2; the unlock branch compares the saved coin balance
    /// against these.
    /// </summary>
    int             Price0                      =300000;
    int             Price1                      =500000;
    int             Price2                      =850000;
    /// <summary>
    /// Upper bound for characterIndex. Update hides the right arrow at numberOfCharacters - 1,
    /// which is what keeps the array index in range.
    /// </summary>
    int             numberOfCharacters          =3;
    public GameObject NextBtn;
    public Texture Tex1;
    public Texture Tex2;
    public Texture Tex3;
    public Material Mat;
    public  Text PriceTxt;
    public Text CoinsTxt;
    public Text unlock_unlocked;
    public GameObject LockedText;
    public GameObject LockBtn;
    int characterLastUnlock;
    public AudioSource ClickSound;
    public GameObject[]  CharacterArray;
    /// <summary>
    /// characterIndex selects the shown CharacterArray element, and CharacterNumber selects the
    /// price, texture and unlock key. Both start at 0 and only the arrow branches change them,
    /// always together, so they hold the same value.
    /// </summary>
    int characterIndex;
    int upNumver;
    GameObject left;
    GameObject right;
    int CharacterNumber;

	/// <summary>
	/// GameObject.Find only locates active objects, so "Left" and "Right" must be active when the
	/// scene starts. The left arrow is then hidden because the screen opens on character 0.
	/// </summary>
	void Start () {
        PriceTxt.text = Price0.ToString();
        CoinsTxt.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
        left = GameObject.Find("Left");
        right = GameObject.Find("Right");
        left.SetActive(false);
    }
	
	/// <summary>
	/// Re-reads the coin balance each frame so the label follows any change to the stored value.
	/// </summary>
	void Update () { 
        CoinsTxt.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
        // A character counts as locked while its key reads 0, which includes a key never written.
        // Tagging LockBtn "Unlock" is what lets a click on it reach the unlock branch of the
        // handler.
        if (PlayerPrefs.GetInt("LockedC0") == 0 && (CharacterNumber == 0)) {
            LockedText.SetActive(true);
            Debug.Log(ConstantClass.CarActive);
            LockBtn.SetActive(true);
            LockBtn.tag = "Unlock";
            unlock_unlocked.text = "Unlock";
            NextBtn.SetActive(false);
            
        }
        else if (PlayerPrefs.GetInt("LockedC1") == 0 && (CharacterNumber == 1)) {
            LockedText.SetActive(true);
            Debug.Log(ConstantClass.CarActive);
            LockBtn.SetActive(true);
            unlock_unlocked.text = "Unlock";
            LockBtn.tag = "Unlock";
            NextBtn.SetActive(false);
            
        }
        else if (PlayerPrefs.GetInt("LockedC2") == 0 && (CharacterNumber == 2)) {
            LockedText.SetActive(true);
            Debug.Log(ConstantClass.CarActive);
            LockBtn.SetActive(true);
            unlock_unlocked.text = "Unlock";
            LockBtn.tag = "Unlock";
            NextBtn.SetActive(false);
            
        }
        
        else {
            // In the unlocked case, retagging LockBtn "Untagged" means a click on it matches no
            // branch of the handler, so an owned character is not charged again. Next becomes
            // available.
            LockedText.SetActive(false);
            LockBtn.tag = "Untagged";
          
            unlock_unlocked.text = "Unlocked";
            NextBtn.SetActive(true);
        }
                //*********** Android First/Escape Back Button ***************
          if (Input.GetKeyDown(KeyCode.Escape)) {
            Debug.Log("Escape Pressed");
           
            // Escape, which Unity also reports for the Android back key, returns to the item
            // selection scene.
            Application.LoadLevel("ItemsSelection");
          }
        Debug.Log( numberOfCharacters + " Number of characters");
            // Arrow visibility bounds the index. With three characters, the right arrow disappears
            // at index 2 and the left one at index 0, which keeps clicks inside 0 to 2.
            if (characterIndex== numberOfCharacters-1) {
                
                right.SetActive(false);
              }
            else {
              right.SetActive(true);
              }
        
           if (characterIndex==0) {
              left.SetActive(false);
              }
            else {
              left.SetActive(true);
              }
	}
		 /// <summary>
		 /// Each branch tests the tag on its own, but a button carries one tag, so a click runs at
		 /// most one branch.
		 /// </summary>
		 public void CharactersSelectionButtonHandler (Button CarSelectionButton) {
		            if (CarSelectionButton.tag =="Back") {
		                 ButtonClick();
		                 Debug.Log("Back Button Clicked");
		                 Application.LoadLevel("ItemsSelection");
		              }
        
			       if (CarSelectionButton.tag == "Right") {
			            ButtonClick();
			            Debug.Log("Right Button Clicked");
			            // Steps to the next character. HeroNumber is set to CharacterNumber + 1,
			            // so character 1 sets 2 and HeroActivation will later apply Tex2.
			            characterIndex++;
                        CharacterNumber++;
                        if(CharacterNumber==0)
                        {
                            Price0 = 300000;
                            HeroActivation.HeroNumber = 1;
                            PriceTxt.text = Price0.ToString();
                            Mat.mainTexture = Tex1;

                        }
                        if(CharacterNumber==1)
                        {
                            Price1 = 500000;
                            HeroActivation.HeroNumber = 2;
                            PriceTxt.text = Price1.ToString();
                            Mat.mainTexture = Tex2;

                        }
                        if(CharacterNumber==2)
                        {
                            Price2 = 850000;
                            PriceTxt.text = Price2.ToString();
                            HeroActivation.HeroNumber = 3;
                            Mat.mainTexture = Tex3;

                        }

			            Debug.Log(characterIndex+ " Down Number");
			            // Shows the new element before hiding the previous one at characterIndex -
			            // 1. Both indexes must exist, so CharacterArray needs at least
			            // numberOfCharacters entries.
			            CharacterArray[characterIndex].SetActive(true);
			            CharacterArray[characterIndex-1].SetActive(false);
			      }
			       if (CarSelectionButton.tag=="Left") {
			            ButtonClick();
			            Debug.Log("Left Button Clicked");
			            // Mirrors the right arrow: it steps back and restores the price, texture
			            // and HeroNumber for the new character.
			            characterIndex--;
                        CharacterNumber--;
                        if(CharacterNumber==0)
                        {
                            Price0 = 300000;
                            PriceTxt.text = Price0.ToString();
                            Mat.mainTexture = Tex1;
                            HeroActivation.HeroNumber = 1;
                        }
                        if (CharacterNumber == 1) 
                        {
                            
                            Price1 = 500000; 
                            PriceTxt.text = Price1.ToString();
                            Mat.mainTexture = Tex2;
                            HeroActivation.HeroNumber = 2;
                        }
                        if(CharacterNumber==2)
                        {
                            Price2 = 850000;
                            PriceTxt.text = Price2.ToString();
                            Mat.mainTexture = Tex3;
                            HeroActivation.HeroNumber = 3;
                        }

			               Debug.Log(characterIndex+"DownNumber");
			               CharacterArray[characterIndex].SetActive(true);
			               // Hides the element that was on show, which now sits at characterIndex
			               // + 1.
			               CharacterArray[characterIndex+1].SetActive(false);
			             }
			              // Purchase, Close, Crats, Vault, TruckLoad and Armory only play the
			              // click sound and log.
			              if (CarSelectionButton.tag=="Purchase") {
			                    ButtonClick();
			                    Debug.Log("Purchase");
			                 }
			              // The button only carries this tag while the shown character is locked.
			              // Each branch deducts the price only if the balance covers it. For
			              // example, 400000 coins on character 0 leave 100000 and set "LockedC0"
			              // to 1, while 250000 coins change nothing.
			              if (CarSelectionButton.tag=="Unlock") {
			                      ButtonClick();
			                      Debug.Log("Unlocked");
                                  if (CharacterNumber == 0)
                                  {
                                      if (PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs) >= Price0)
                                      {
                                          PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs) - Price0);
                                          PlayerPrefs.Save();
                                          CoinsTxt.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
                                          PriceTxt.text = Price0.ToString();
                                          // Setting the key to 1 is what the next Update reads to
                                          // switch the screen to its unlocked state.
                                          PlayerPrefs.SetInt("LockedC0", 1);
                                          PlayerPrefs.Save();
                                      }

                                      else if (PlayerPrefs.GetInt("LockedC0")==0)
                                      {
                                      }
                                  }
                                  if (CharacterNumber == 1)
                                  {
                                      if (PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs) >= Price1)
                                      {
                                          PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs) - Price1);
                                          PlayerPrefs.Save();
                                          CoinsTxt.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
                                          PriceTxt.text = Price1.ToString();
                                          PlayerPrefs.SetInt("LockedC1", 1);
                                          PlayerPrefs.Save();
                                      }

                                      else if (PlayerPrefs.GetInt("LockedC1")==0)
                                      {
                                      }
                                  }
                                  if (CharacterNumber == 2)
                                  {
                                      if (PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs) >= Price2)
                                      {
                                          PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs) - Price2);
                                          PlayerPrefs.Save();
                                          CoinsTxt.text = PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs).ToString();
                                          PriceTxt.text = Price2.ToString();
                                          PlayerPrefs.SetInt("LockedC2", 1);
                                          PlayerPrefs.Save();
                                      }

                                      else if (PlayerPrefs.GetInt("LockedC2")==0)
                                      {
                                      }
                                  }

			                 }
			        // Next is shown only for an unlocked character. The selection reaches gameplay
			        // through the static HeroActivation.HeroNumber.
			        if (CarSelectionButton.tag=="Next") {
			                      ButtonClick();
			                      Debug.Log("Next Button Pressed");
			                      Application.LoadLevel("GamePlay");
			                  }
			         if (CarSelectionButton.tag=="Close") {
			                     ButtonClick();
			                     Debug.Log("Close Button Pressed");
			                 }
			          if (CarSelectionButton.tag=="Crats") {
			                       ButtonClick();
			                       Debug.Log("Crats Button Pressed");
			                   }
			          if (CarSelectionButton.tag=="Vault") {
			                        ButtonClick();
			                        Debug.Log("Vault Button Pressed");
			                     }
			          if (CarSelectionButton.tag=="TruckLoad") {
			                        ButtonClick();
			                        Debug.Log("TruckLoad Button Pressed");
			                   }
			           if (CarSelectionButton.tag=="Armory") {
			                        ButtonClick();
			                        Debug.Log("Armory Button Pressed");
			                  }
			}
	/// <summary>
	/// Click feedback shared by every handled button.
	/// </summary>
	void  ButtonClick () {
		          ClickSound.Play();
		  }
	}
