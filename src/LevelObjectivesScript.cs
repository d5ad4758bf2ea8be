/*
 * Shows the objectives panel for the level stored in ConstantClass.LevelNumber and sends the
 * player onward or back. Awake asks for an interstitial ad to be loaded, and Start runs after it
 * and asks for that ad to be shown. Start then logs an analytics event and activates the one
 * ObjLevel object that matches the level number, from 1 to 10; any other number activates none.
 * The Back and Next buttons play a click and load another scene, while Escape loads a scene
 * without the click.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelObjectivesScript : MonoBehaviour {

	public AudioSource ClickSound; 
	public GameObject ObjLevel1;
	public GameObject ObjLevel2;
	public GameObject ObjLevel3;
	public GameObject ObjLevel4;
	public GameObject ObjLevel5;
	public GameObject ObjLevel6;
	public GameObject ObjLevel7;
	public GameObject ObjLevel8;
	public GameObject ObjLevel9;
	public GameObject ObjLevel10;

	public GameObject LoadingImage;
	
	
	
	// Use this for initialization
	
	void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
	}
	
	void Start () {
		AGameUtils.initAnalytics();
		AGameUtils.LogAnalyticEvent("Message");	
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
		if(ConstantClass.LevelNumber==1)
		{
			ObjLevel1.SetActive(true);
		}
		if(ConstantClass.LevelNumber==2)
		{
			ObjLevel2.SetActive(true);
		}
		if(ConstantClass.LevelNumber==3)
		{
			ObjLevel3.SetActive(true);
		}
		
		if(ConstantClass.LevelNumber==4)
		{
			ObjLevel4.SetActive(true);
		}
		
		if(ConstantClass.LevelNumber==5)
		{
			ObjLevel5.SetActive(true);
		}
		
		if(ConstantClass.LevelNumber==6)
		{
			ObjLevel6.SetActive(true);
		}
		
		if(ConstantClass.LevelNumber==7)
		{
			ObjLevel7.SetActive(true);
		}
		if(ConstantClass.LevelNumber==8)
		{
			ObjLevel8.SetActive(true);
		}	
		if(ConstantClass.LevelNumber==9)
		{
			ObjLevel9.SetActive(true);
		}
		if(ConstantClass.LevelNumber==10)
		{
			ObjLevel10.SetActive(true);
		}	
	}
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Debug.Log("Escape Pressed");
            Application.LoadLevel("CarsSelection");
        }
    }
	/// <summary>
	/// Branches on the button's tag rather than its name, so each button wired here needs the tag
	/// Back or Next; any other tag does nothing.
	/// </summary>
	public void LevelObjectivesButtonHandler(Button LevelObjectivesButton)
	{
		if(LevelObjectivesButton.tag=="Back")
		{
            ButtonClick();
            Debug.Log("Back Button Clicked");
            Application.LoadLevel("LevelSelection");
		}

        if (LevelObjectivesButton.tag == "Next")
        {
            ButtonClick();
            Debug.Log("Next Button Clicked");
            Application.LoadLevel("GamePlay");
        }
       
	}
	
	void ShowLoading()
	{
		LoadingImage.SetActive(true);
	}

    void ButtonClick()
    {
        ClickSound.Play();
    }
}
