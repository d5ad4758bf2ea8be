/*
 * Switches the player between walking and driving when the get-in or get-out button is pressed.
 * "CarIn" hides the character, its controls and the get-in button, then sets the static
 * buttonPressed flag; CarInTrigger reads that flag each frame to switch on the chosen car's
 * controls and camera. "CarOut" restores the character side and uses CarInTrigger.CarNumber, set
 * by that trigger, to pick which car's controls and camera to switch off.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarInOutControl: MonoBehaviour {

	public Sprite GreenCircle;

	public GameObject GreenA1, GreenA2, GreenA3, GreenA4, GreenA5;
	public GameObject Character,CarInBtn,CarOutBtn;

	/*CAR POINTER VARIABLES	*/
	public GameObject CarControls1;
	public GameObject MainCameraCar1;
		
	public GameObject CarControls2;
	public GameObject MainCameraCar2;
		
	public GameObject CarControls3;
	public GameObject MainCameraCar3;
		
	public GameObject CarControls4;
	public GameObject MainCameraCar4;
		
	public GameObject CarControls5;
	public GameObject MainCameraCar5;
		
	public GameObject CharacterControls;

	public GameObject cube1,cube2,cube3,cube4,cube5;

	/// <summary>
	/// Shared with CarInTrigger, whose Start resets it to false and whose Update reads it each
	/// frame while the hero stands in a car's trigger.
	/// </summary>
	public static bool buttonPressed=false;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The button's tag decides the branch; a tag other than "CarIn" or "CarOut" does nothing.
	/// </summary>
	public void CarButtonController(Button button)
	{
		if (button.tag == "CarIn") {
			CarInBtn.SetActive (false);
			Character.SetActive (false);
			CarOutBtn.SetActive (true);
			CharacterControls.SetActive (false);
			buttonPressed=true;
		}       
		
		if (button.tag == "CarOut") {
			Character.SetActive (true);
			CarInBtn.SetActive (true);
			CharacterControls.SetActive (true);
			CarOutBtn.SetActive (false);
			// CarNumber is 0 until some car has been entered, and in that case only the character
			// side is restored while buttonPressed stays true.
			if (CarInTrigger.CarNumber==1) 
			{
				// The matching cube marks where the character is placed on leaving car 1; cubes 2
				// to 5 do the same for their cars.
				Character.transform.position=cube1.transform.position;
				CarControls1.SetActive (false);
				MainCameraCar1.SetActive (false);
				// Putting back GreenCircle and enabling Invoke reverses what CarInTrigger did to
				// the same marker when the car was entered.
				GreenA1.GetComponent <SpriteRenderer>().sprite = GreenCircle;
				GreenA1.GetComponent<Invoke>().enabled = true;
				ConstantClass.C1Stolen = false;
				buttonPressed=false;
			}
			else if(CarInTrigger.CarNumber==2)
			{
				Character.transform.position=cube2.transform.position;
				CarControls2.SetActive (false);
				MainCameraCar2.SetActive (false);
				GreenA2.GetComponent <SpriteRenderer>().sprite = GreenCircle;
				GreenA2.GetComponent<Invoke>().enabled = true;
				ConstantClass.C2Stolen = false;
				buttonPressed=false;
				
			}
			else if(CarInTrigger.CarNumber==3)
			{
				Character.transform.position=cube3.transform.position;
				CarControls3.SetActive (false);
				MainCameraCar3.SetActive (false);
				GreenA3.GetComponent <SpriteRenderer>().sprite = GreenCircle;
				GreenA3.GetComponent<Invoke>().enabled = true;
				ConstantClass.C3Stolen = false;
				buttonPressed=false;
				
			}
			else if(CarInTrigger.CarNumber==4)
			{
				Character.transform.position=cube4.transform.position;
				CarControls4.SetActive (false);
				MainCameraCar4.SetActive (false);
				GreenA4.GetComponent <SpriteRenderer>().sprite = GreenCircle;
				GreenA4.GetComponent<Invoke>().enabled = true;
				ConstantClass.C4Stolen = false;
				buttonPressed=false;
				
			}
			else if(CarInTrigger.CarNumber==5)
			{
				Character.transform.position=cube5.transform.position;
				CarControls5.SetActive (false);
				MainCameraCar5.SetActive (false);
				GreenA5.GetComponent <SpriteRenderer>().sprite = GreenCircle;
				GreenA5.GetComponent<Invoke>().enabled = true;
				ConstantClass.C5Stolen = false;
				buttonPressed=false;
				
			}






		}     
		
		
	}
}
