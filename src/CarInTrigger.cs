/*
 * Sits on each enterable car and lets the hero get in. When a collider tagged "Hero" enters, it
 * shows the get-in button and marks this car as triggered. While triggered, each frame it checks
 * CarInOutControl.buttonPressed; once that is true, the car's own tag (Car1 to Car5) sets the
 * static CarNumber, switches its marker to GreenArrow, disables the marker's Invoke, sets the
 * stolen flag and turns on that car's controls and camera. CarInOutControl later reads CarNumber
 * to undo these steps.
 */
using UnityEngine;

public class CarInTrigger: MonoBehaviour {

	public GameObject CarInButon;


	/// <summary>
	/// Static, so every car instance writes the same value, and the last car to handle a press
	/// wins. CarInOutControl reads it on get-out. It stays 0 until a car has been entered.
	/// </summary>
	public static int CarNumber;


	public Sprite GreenArrow;
	public GameObject GreenC1, GreenC2, GreenC3, GreenC4, GreenC5;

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

	/// <summary>
	/// True only while a "Hero" collider is inside this car's trigger volume.
	/// </summary>
	private bool Triggered;

	void Start()
	{
		// Each car instance resets the shared flag when it starts, so with several cars it is
		// false after all of them have started.
		CarInOutControl.buttonPressed=false;
		Triggered=false;
	
	}


	void Update()
	{
		// Both conditions are checked every frame, so as long as the hero stays inside and
		// buttonPressed stays true, these steps repeat each frame.
		if (Triggered)
		{

			if (gameObject.tag == "Car1" && CarInOutControl.buttonPressed) 
			{
				Debug.Log (gameObject.tag);
				// CarNumber is assigned just before the chain below, so for tag Car1 only the
				// CarNumber == 1 branch can run; the same holds for Car2 to Car5 in their blocks.
				CarNumber=1;
				Debug.Log("Carnumber"+CarNumber);
				GreenC1.GetComponent <SpriteRenderer>().sprite = GreenArrow;
				// The marker's Invoke stays disabled while the car is in use, and CarInOutControl
				// enables it again on get-out.
				GreenC1.GetComponent<Invoke>().enabled = false;
				ConstantClass.C1Stolen = true;
				if (CarNumber==1)
				{
					Debug.Log("Car Numberrrr "+CarNumber);
					CarControls1.SetActive (true);
					MainCameraCar1.SetActive (true);
				}
				else if(CarNumber==2)
				{
					CarControls2.SetActive (true);
						MainCameraCar2.SetActive (true);
				}
				else if(CarNumber==3)
				{
					CarControls3.SetActive (true);
						MainCameraCar3.SetActive (true);
				}
				else if(CarNumber==4)
				{
					CarControls4.SetActive (true);
						MainCameraCar4.SetActive (true);
				}
				else if(CarNumber==5)
				{
					CarControls5.SetActive (true);
						MainCameraCar5.SetActive (true);
				}

			
			}


			// The five tag blocks are separate ifs, but a GameObject has one tag, so at most one
			// block runs per frame on each instance.
			if (gameObject.tag == "Car2" && CarInOutControl.buttonPressed) 
			{

				Debug.Log (gameObject.tag);
				CarNumber=2;
				Debug.Log("Carnumber"+CarNumber);
					GreenC2.GetComponent <SpriteRenderer>().sprite = GreenArrow;
				GreenC2.GetComponent<Invoke>().enabled = false;
				ConstantClass.C2Stolen = true;
				if (CarNumber==1)
				{
					Debug.Log("Car Numberrrr "+CarNumber);
					CarControls1.SetActive (true);
					MainCameraCar1.SetActive (true);
				}
				else if(CarNumber==2)
				{
					CarControls2.SetActive (true);
						MainCameraCar2.SetActive (true);
				}
				else if(CarNumber==3)
				{
					CarControls3.SetActive (true);
						MainCameraCar3.SetActive (true);
				}
				else if(CarNumber==4)
				{
					CarControls4.SetActive (true);
						MainCameraCar4.SetActive (true);
				}
				else if(CarNumber==5)
				{
					CarControls5.SetActive (true);
						MainCameraCar5.SetActive (true);
				}
			}
			
			// Example: on a car tagged Car3, CarNumber becomes 3, GreenC3 is changed, C3Stolen is
			// set and the chain reaches CarControls3 and MainCameraCar3.
			if (gameObject.tag == "Car3" && CarInOutControl.buttonPressed) 
			{
				Debug.Log (gameObject.tag);
					CarNumber=3;
					Debug.Log("Carnumber"+CarNumber);
				GreenC3.GetComponent <SpriteRenderer>().sprite = GreenArrow;
				GreenC3.GetComponent<Invoke>().enabled = false;
				ConstantClass.C3Stolen = true;
				if (CarNumber==1)
				{
					Debug.Log("Car Numberrrr "+CarNumber);
					CarControls1.SetActive (true);
					MainCameraCar1.SetActive (true);
				}
				else if(CarNumber==2)
				{
					CarControls2.SetActive (true);
						MainCameraCar2.SetActive (true);
				}
				else if(CarNumber==3)
				{
					CarControls3.SetActive (true);
						MainCameraCar3.SetActive (true);
				}
				else if(CarNumber==4)
				{
					CarControls4.SetActive (true);
						MainCameraCar4.SetActive (true);
				}
				else if(CarNumber==5)
				{
					CarControls5.SetActive (true);
						MainCameraCar5.SetActive (true);
				}
				
				
			}
			
			if (gameObject.tag == "Car4" && CarInOutControl.buttonPressed) 
			{
				Debug.Log (gameObject.tag);
					CarNumber=4;
					Debug.Log("Carnumber"+CarNumber);
				GreenC4.GetComponent <SpriteRenderer>().sprite = GreenArrow;
				GreenC4.GetComponent<Invoke>().enabled = false;
				ConstantClass.C4Stolen = true;
				if (CarNumber==1)
				{
					Debug.Log("Car Numberrrr "+CarNumber);
					CarControls1.SetActive (true);
					MainCameraCar1.SetActive (true);
				}
				else if(CarNumber==2)
				{
					CarControls2.SetActive (true);
						MainCameraCar2.SetActive (true);
				}
				else if(CarNumber==3)
				{
					CarControls3.SetActive (true);
						MainCameraCar3.SetActive (true);
				}
				else if(CarNumber==4)
				{
					CarControls4.SetActive (true);
						MainCameraCar4.SetActive (true);
				}
				else if(CarNumber==5)
				{
					CarControls5.SetActive (true);
						MainCameraCar5.SetActive (true);
				}
				
				
			}
			
			if (gameObject.tag == "Car5" && CarInOutControl.buttonPressed) 
			{
				Debug.Log (gameObject.tag);
					CarNumber=5;
					Debug.Log("Carnumber"+CarNumber);
				GreenC5.GetComponent <SpriteRenderer>().sprite = GreenArrow;
				GreenC5.GetComponent<Invoke>().enabled = false;
				ConstantClass.C5Stolen = true;
				if (CarNumber==1)
				{
					Debug.Log("Car Numberrrr "+CarNumber);
					CarControls1.SetActive (true);
					MainCameraCar1.SetActive (true);
				}
				else if(CarNumber==2)
				{
					CarControls2.SetActive (true);
						MainCameraCar2.SetActive (true);
				}
				else if(CarNumber==3)
				{
					CarControls3.SetActive (true);
						MainCameraCar3.SetActive (true);
				}
				else if(CarNumber==4)
				{
					CarControls4.SetActive (true);
						MainCameraCar4.SetActive (true);
				}
				else if(CarNumber==5)
				{
					CarControls5.SetActive (true);
						MainCameraCar5.SetActive (true);
				}
				
				
			}
		}
	}

	/// <summary>
	/// Only a collider tagged "Hero" counts; any other collider entering leaves the button and
	/// Triggered as they are.
	/// </summary>
	void OnTriggerEnter(Collider C) {
		if (C.gameObject.tag == "Hero") {

			CarInButon.SetActive (true);
			Triggered=true;
		}
	}
	void OnTriggerExit(Collider C) {
		if (C.gameObject.tag == "Hero") {
			
			// Leaving the trigger hides the get-in button and lets this car go.
			CarInButon.SetActive (false);
			// With Triggered false, Update stops activating this car even if buttonPressed is
			// still true.
			Triggered=false;
		}
	}

}
