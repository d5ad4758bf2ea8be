/*
 * Runs the main menu: it prepares and shows ads, seeds default saved values and dispatches menu
 * buttons. Awake asks for two interstitials to be loaded before Start runs, and Start then sets up
 * a top-left banner, shows the start interstitial and logs an analytics event. Start writes 0 to
 * eight lock keys and a starting coin balance of 120000, each only when its key is missing, so
 * progress saved in earlier runs is kept. Escape opens the exit dialog with a pop-up sound and the
 * exit interstitial, and that dialog's Yes and No buttons quit or close it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {
	
	public AudioSource ClickSound; 
	public AudioSource PopUpSound;
	public GameObject ExitDialog;

	// Use this for initialization
	void Awake ()
    {
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit);
	}

	// Use this for initialization
	void Start ()
    {
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.showBanner();
		MoPubAds.showAd(MoPubAds._interstitialOnStartId);	
		AGameUtils.initAnalytics();
		AGameUtils.LogAnalyticEvent("Message");
				
		
		 if (!PlayerPrefs.HasKey("Locked0"))
        {
            PlayerPrefs.SetInt("Locked0", 0);
            Debug.Log(PlayerPrefs.GetInt("Locked0"));
        }
        if (!PlayerPrefs.HasKey("Locked1"))
        {
            PlayerPrefs.SetInt("Locked1", 0);
            Debug.Log(PlayerPrefs.GetInt("Locked1"));
        }
        if (!PlayerPrefs.HasKey("Locked2"))
        {
            PlayerPrefs.SetInt("Locked2", 0);
            Debug.Log(PlayerPrefs.GetInt("Locked2"));
        }
        if (!PlayerPrefs.HasKey("Locked3"))
        {
            PlayerPrefs.SetInt("Locked3", 0);
            Debug.Log(PlayerPrefs.GetInt("Locked3"));
        }
        if (!PlayerPrefs.HasKey("Locked4"))
        {
            PlayerPrefs.SetInt("Locked4", 0);
            Debug.Log(PlayerPrefs.GetInt("Locked4"));
        }

        if (!PlayerPrefs.HasKey("LockedC0"))
        {
            PlayerPrefs.SetInt("LockedC0", 0);
            Debug.Log(PlayerPrefs.GetInt("LockedC0"));
        }
        if (!PlayerPrefs.HasKey("LockedC1"))
        {
            PlayerPrefs.SetInt("LockedC1", 0);
            Debug.Log(PlayerPrefs.GetInt("LockedC1"));
        }
        if (!PlayerPrefs.HasKey("LockedC2"))
        {
            PlayerPrefs.SetInt("LockedC2", 0);
            Debug.Log(PlayerPrefs.GetInt("LockedC2"));
        }

        // The coin key name comes from ConstantClass, unlike the literal lock keys above, so other
        // scripts that read coins must use the same constant.
        if (!PlayerPrefs.HasKey(ConstantClass.Coins_Player_Prefs))
        {
            PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs, 120000);
            Debug.Log("Coins_Player_Prefs " + PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs));
        }

	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Debug.Log("Escape Pressed");
            ButtonClick();

            // Each Escape press reactivates the dialog and shows the exit ad again; closing it is
            // left to the No button.
            ExitDialog.SetActive(true);
            PopUp();
            MoPubAds.showAd(MoPubAds._interstitialOnExit);
        }
    }

    /// <summary>
    /// Each tag is tested in its own if rather than an else chain, so an unknown tag falls through
    /// every test and does nothing. MoreApps and RateUs open external store pages, and Play loads
    /// the item selection scene.
    /// </summary>
    public void MainMenuButtonHandler(Button MainMenuButton)
    {
        if (MainMenuButton.tag == "MoreApps")
        {
            ButtonClick();
            Debug.Log("MoreApps Clicked");
			Application.OpenURL ("https://play.google.com/store/apps/dev?id=1234567890123456789&hl=en");
        }

        if (MainMenuButton.tag == "RateUs")
        {
            ButtonClick();
            Debug.Log("RateUs Clicked");
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.sample.game&hl=en");
        }

        if (MainMenuButton.tag == "Play")
        {
            ButtonClick();
			Debug.Log("NextPlayButton Clicked");
			Application.LoadLevel("ItemsSelection");
        }

        if (MainMenuButton.tag == "Yes")
        {
            ButtonClick();
            Debug.Log("Yes Clicked");
            Application.Quit();
        }

        if (MainMenuButton.tag == "No")
        {
            ButtonClick();
            Debug.Log("No Clicked");
            ExitDialog.SetActive(false);
        }

    }

    void ButtonClick()
    {
        ClickSound.Play();
    }

    void PopUp()
    {
        PopUpSound.Play();
    }
}
