/*
 * Drives a car-selection screen that shows one car at a time and lets the player unlock cars with
 * saved coins. Right and Left move carIndex and CarNumber together, show the next car model and
 * image, hide the previous one and update the price label. Each frame Update reads the coin
 * balance and the "LockedN" key for the current car from PlayerPrefs, and it shows either the
 * unlock UI or the Next button. Unlock deducts the car's price from the coins and sets its key to
 * 1. Next loads GamePlay, and Back or Escape loads ItemsSelection.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelectionScript : MonoBehaviour {

	public GameObject NextBtn;
	public Text PriceTxt,CoinsTxt,unlock_unlocked;
	public GameObject LockedText,LockBtn;
	private int carLastUnlock=0;

	public AudioSource ClickSound;
	
	/// <summary>
	/// Prices in car order, deducted on unlock; Right and Left assign the same values again before
	/// displaying them.
	/// </summary>
	private int Price0 = 120000;
	private int Price1 = 200000;
	private int Price2 = 350000;
	private int Price3 = 500000;
	private int Price4 = 750000;
	
	
	/// <summary>
	/// carIndex indexes the car arrays and moves in step with CarNumber. Both start at 0.
	/// </summary>
	private int carIndex,upNumver;
	/// <summary>
	/// Upper bound for the Right arrow; CarsArray and CarsImageArray need at least this many
	/// entries.
	/// </summary>
	private int numberOfCars = 5;
	/// <summary>
	/// Selects the price and the "LockedN" key; it starts at 0 like carIndex.
	/// </summary>
	int CarNumber;
	public GameObject[] CarsArray;
	public GameObject[] CarsImageArray;
	
	GameObject left,right;
	
	
	
	void Start () {

		// The screen opens on car 0, so its price is shown first.
		PriceTxt.text = Price0.ToString ();
		CoinsTxt.text = PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs).ToString();
		// GameObject.Find returns only active objects, so "Left" and "Right" must be active at
		// scene start.
		left = GameObject.Find ("Left");
		right = GameObject.Find ("Right");
		
		// Left is hidden at start because carIndex is 0.
		left.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

		// Re-read every frame, so the label follows the balance after an unlock without further
		// calls.
		CoinsTxt.text = PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs).ToString();

		// PlayerPrefs.GetInt returns 0 for a missing key, so each car counts as locked until its
		// key is set to 1. Tagging LockBtn "Unlock" sends its next click to the Unlock branch of
		// the handler.
		if (PlayerPrefs.GetInt("Locked0")==0 && CarNumber==0) {
			LockedText.SetActive(true);
			Debug.Log(ConstantClass.CarActive);
			LockBtn.SetActive (true);
			LockBtn.tag = "Unlock";
			unlock_unlocked.text = "Unlock";
			NextBtn.SetActive (false);
		} 
		else if (PlayerPrefs.GetInt("Locked1")==0 && CarNumber==1) {
			LockedText.SetActive (true);
			Debug.Log(ConstantClass.CarActive);
			LockBtn.SetActive (true);
			unlock_unlocked.text = "Unlock";
			LockBtn.tag = "Unlock";
			NextBtn.SetActive (false);
		}
		else if (PlayerPrefs.GetInt("Locked2")==0 && CarNumber==2) {
			LockedText.SetActive (true);
			Debug.Log(ConstantClass.CarActive);
			LockBtn.SetActive (true);
			unlock_unlocked.text = "Unlock";
			LockBtn.tag = "Unlock";
			NextBtn.SetActive (false);
		}
		else if (PlayerPrefs.GetInt("Locked3")==0 && CarNumber==3) {
			LockedText.SetActive (true);
			Debug.Log(ConstantClass.CarActive);
			LockBtn.SetActive (true);
			unlock_unlocked.text = "Unlock";
			LockBtn.tag = "Unlock";
			NextBtn.SetActive (false);
		}
		else if (PlayerPrefs.GetInt("Locked4")==0 && CarNumber==4) {
			LockedText.SetActive (true);
			Debug.Log(ConstantClass.CarActive);
			LockBtn.SetActive (true);
			unlock_unlocked.text = "Unlock";
			LockBtn.tag = "Unlock";
			NextBtn.SetActive (false);
		}		
		else {
			LockedText.SetActive (false);
			LockBtn.tag="Untagged";
			unlock_unlocked.text = "Unlocked";
			NextBtn.SetActive (true);
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("Escape Pressed");
			Application.LoadLevel("ItemsSelection");
		}
		Debug.Log (numberOfCars + " Number of cars");
		// These two checks keep carIndex within 0 to numberOfCars - 1. The button handler itself
		// does no bounds check.
		if (carIndex == numberOfCars - 1) {
			right.SetActive (false);
		} else {
			right.SetActive (true);
		}
		
		// Hiding Left at index 0 stops a Left press from taking carIndex below 0.
		if (carIndex == 0) {
			left.SetActive (false);
		} else {
			left.SetActive (true);
		}
	}
	
	/// <summary>
	/// Each tag check is a separate if, and a button's tag matches at most one of them. ButtonClick
	/// runs first in every handled branch.
	/// </summary>
	public void CarsSelectionButtonHandler ( Button CarSelectionButton )
	{
		if (CarSelectionButton.tag == "Back") {
			ButtonClick ();
			Debug.Log("Back Button Clicked");
			Application.LoadLevel("ItemsSelection");

		}       
		
		if (CarSelectionButton.tag == "Right") {
			ButtonClick ();
			Debug.Log ("Right Button Clicked");
			// The index moves first, then the new car is shown and the one at carIndex - 1 is
			// hidden.
			carIndex++;
			CarNumber++;
			
			
			// Example: moving from car 1 to car 2 makes CarNumber 2, so the label shows 350000.
			if (CarNumber == 0) {
				
				Price0 = 120000;
				PriceTxt.text=Price0.ToString();
				
			}
			if (CarNumber == 1) {
				
				Price1 = 200000;
				PriceTxt.text=Price1.ToString();
			}
			if (CarNumber == 2) {
				
				Price2 = 350000;
				PriceTxt.text=Price2.ToString();
			}
			
			if (CarNumber == 3) {
				Price3 = 500000;
				PriceTxt.text=Price3.ToString();
			}
			if (CarNumber == 4) {
				
				Price4 = 750000;
				PriceTxt.text=Price4.ToString();
			}
			
			
			Debug.Log (carIndex + " Down Number");
			// Example: carIndex going from 1 to 2 shows CarsArray[2] and CarsImageArray[2] and
			// hides entries 1.
			CarsArray [carIndex].SetActive (true);
			CarsArray [carIndex - 1].SetActive (false);
			CarsImageArray [carIndex].SetActive (true);
			CarsImageArray [carIndex - 1].SetActive (false);
			
			
		}
		
		if (CarSelectionButton.tag == "Left") {
			
			ButtonClick ();
			Debug.Log ("Left Button Clicked");
			carIndex--;
			CarNumber--;
			
			if (CarNumber == 0) {
				
				Price0 = 120000;
				PriceTxt.text=Price0.ToString();
				
			}
			if (CarNumber == 1) {
				
				Price1 = 200000;
				PriceTxt.text=Price1.ToString();
			}
			if (CarNumber == 2) {
				
				Price2 = 350000;
				PriceTxt.text=Price2.ToString();
			}
			
			if (CarNumber == 3) {
				Price3 = 500000;
				PriceTxt.text=Price3.ToString();
			}
			if (CarNumber == 4) {
				
				Price4 = 750000;
				PriceTxt.text=Price4.ToString();
			}
			Debug.Log (carIndex + "DownNumber");
			// Mirrors Right: the new index is shown and the one at carIndex + 1 is hidden.
			CarsArray [carIndex].SetActive (true);
			CarsImageArray [carIndex].SetActive (true);
			CarsArray [carIndex + 1].SetActive (false);
			CarsImageArray [carIndex + 1].SetActive (false);
			
			
		}
		
		// Purchase only plays the click sound and logs; no coins or keys change.
		if (CarSelectionButton.tag == "Purchase") {
			ButtonClick ();
			Debug.Log ("Purchase");
		}      
		
		if (CarSelectionButton.tag == "Unlock") {
			ButtonClick();
			
			Debug.Log ("Unlocked");
			
			
			// Example: with 150000 coins on car 0, 150000 >= 120000, so coins become 30000 and
			// Locked0 becomes 1. On the next frame Update shows "Unlocked" and the Next button.
			// With fewer coins than the price, nothing is written.
			if (CarNumber==0)
			{
				if (PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs) >= Price0)  {
					
					// The balance is read again at the moment of writing, and Save writes it to
					// disk before the lock key changes.
					PlayerPrefs.SetInt (ConstantClass.Coins_Player_Prefs,PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs) - Price0) ;
					PlayerPrefs.Save();
					CoinsTxt.text=PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs).ToString();
					PriceTxt.text=Price0.ToString();
					PlayerPrefs.SetInt ("Locked0",1) ;
					PlayerPrefs.Save();
					
				}
			}
			
			if (CarNumber==1)
			{
				if (PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs) >= Price1)  {
					
					PlayerPrefs.SetInt (ConstantClass.Coins_Player_Prefs,PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs) - Price1) ;
					PlayerPrefs.Save();
					CoinsTxt.text=PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs).ToString();
					PriceTxt.text=Price1.ToString();
					PlayerPrefs.SetInt ("Locked1",1) ;
					PlayerPrefs.Save();
					
				}
			}
			
			if (CarNumber==2)
			{
				if (PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs) >= Price2)  {
					
					PlayerPrefs.SetInt (ConstantClass.Coins_Player_Prefs,PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs) - Price2) ;
					PlayerPrefs.Save();
					CoinsTxt.text=PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs).ToString();
					PriceTxt.text=Price2.ToString();
					PlayerPrefs.SetInt ("Locked2",1) ;
					PlayerPrefs.Save();
					
				}
			}
			
			
			if (CarNumber==3)
			{
				if (PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs) >= Price3)  {
					
					PlayerPrefs.SetInt (ConstantClass.Coins_Player_Prefs,PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs) - Price3) ;
					PlayerPrefs.Save();
					CoinsTxt.text=PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs).ToString();
					PriceTxt.text=Price3.ToString();
					PlayerPrefs.SetInt ("Locked3",1) ;
					PlayerPrefs.Save();
					
				}
			}
			
			if (CarNumber==4)
			{
				if (PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs) >= Price4)  {
					
					PlayerPrefs.SetInt (ConstantClass.Coins_Player_Prefs,PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs) - Price4) ;
					PlayerPrefs.Save();
					CoinsTxt.text=PlayerPrefs.GetInt (ConstantClass.Coins_Player_Prefs).ToString();
					PriceTxt.text=Price4.ToString();
					PlayerPrefs.SetInt ("Locked4",1) ;
					PlayerPrefs.Save();
					
				}
			}
		}      
		
		// NextBtn is shown only while the current car is unlocked, because Update hides it
		// otherwise.
		if (CarSelectionButton.tag == "Next") 
		{
				ButtonClick ();
				Debug.Log ("Next Button Pressed");
				Application.LoadLevel("GamePlay");
				
		}       
		
		// Close, Crats, Vault, TruckLoad and Armory only play the click sound and log in this
		// handler.
		if (CarSelectionButton.tag == "Close") 
		{
				ButtonClick ();
				Debug.Log ("Close Button Pressed");
				
		}       
		
		if (CarSelectionButton.tag == "Crats") 
		{
				ButtonClick ();
				Debug.Log ("Crats Button Pressed");
				
		}       
		
		if (CarSelectionButton.tag == "Vault") 
		{
				ButtonClick ();
				Debug.Log ("Vault Button Pressed");
				
		}       
		
		if (CarSelectionButton.tag == "TruckLoad") 
		{
				ButtonClick ();
				Debug.Log ("TruckLoad Button Pressed");
				
		}       
		
		if (CarSelectionButton.tag == "Armory") 
		{
				ButtonClick ();
				Debug.Log ("Armory Button Pressed");
				
		}       
		
	}
	/// <summary>
	/// Plays the assigned ClickSound, which every handled button branch calls before doing anything
	/// else.
	/// </summary>
	private void ButtonClick()
	{
		ClickSound.Play();
	}

}
