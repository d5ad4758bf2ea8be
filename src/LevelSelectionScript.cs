/*
 * Builds the level selection screen from the saved unlock progress and records which level the
 * player picks. Start makes sure the unlock count exists in PlayerPrefs, with a default of 1, and
 * marks that many entries of lockedLevels as open. For each of the first UnlockedLevel children of
 * Level, it hides that child's first child and adds a BoxCollider. The button handler reads the
 * pressed button's tag as a number and ignores locked levels. For levels 1 to 10 it stores the
 * choice in ConstantClass, shows only that level's objective panel and sets a completion target.
 * Tag 11 returns to the main menu and tag 12 moves on to the objectives scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LevelSelectionScript : MonoBehaviour {
	
	public AudioSource ClickSound; 
	
	int UnlockedLevel;
	public GameObject Level;
	int levelCounter;
	
	/// <summary>
	/// Lock table indexed by level number minus one, where 0 means open and -1 means locked; slot 0
	/// starts at 0, so level 1 is always open. The table has 13 slots, so the saved unlock count
	/// must stay at 13 or below or the loop in Start runs past its end.
	/// </summary>
	int[] lockedLevels;
	int currentUnlockLevel;
	
	public GameObject Objective1;
	public GameObject Objective2;
	public GameObject Objective3;
	public GameObject Objective4;
	public GameObject Objective5;
	public GameObject Objective6;
	public GameObject Objective7;
	public GameObject Objective8;
	public GameObject Objective9;
	public GameObject Objective10;
	
	public GameObject Select;
	public GameObject Back;
	
	// Use this for initialization
	void Start () {
		
		if(!PlayerPrefs.HasKey(ConstantClass.Player_Last_Unlock))
		{
			PlayerPrefs.SetInt(ConstantClass.Player_Last_Unlock,1);
		}
		
		lockedLevels = new int[]{0,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
		currentUnlockLevel = PlayerPrefs.GetInt(ConstantClass.Player_Last_Unlock);
		Debug.Log("PlayerLast Unlocked"+PlayerPrefs.GetInt(ConstantClass.Player_Last_Unlock));
		
		// Example: a saved value of 3 opens slots 0 to 2, so levels 1 to 3 can be picked and level
		// 4 still reads -1.
		for(int i =0; i<currentUnlockLevel;i++)
		{
			lockedLevels[i]=0;
			Debug.Log("Loop"+lockedLevels[i]);
		}
		
		if(!PlayerPrefs.HasKey(ConstantClass.Player_Last_Unlock))
		{
			PlayerPrefs.SetInt(ConstantClass.Player_Last_Unlock,1);
        }

		
		UnlockedLevel = PlayerPrefs.GetInt(ConstantClass.Player_Last_Unlock);
		
		// Walks the children of Level in hierarchy order, so that order must match level order.
		// With UnlockedLevel 3, children 0 to 2 get their first child hidden and a BoxCollider,
		// and later children are left untouched.
		for(int i=0;i<Level.transform.GetChildCount();i++)
		{
			if(i<UnlockedLevel)
			{
				Level.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
				Level.transform.GetChild(i).gameObject.AddComponent<BoxCollider>();
			}
		}

	}


    void Update()
    {
        // Escape plays the click and returns to the main menu, the same as the tag 11 button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Debug.Log("Escape Pressed");
            ButtonClick();
            Application.LoadLevel("MainMenu");
        }
    }
	public void LevelsSelectionButtonHandler(Button LevelSelectionButton)
	{
		// The tag must be a decimal integer, since Convert.ToInt32 throws on other text. It is
		// also used as an index before the 11 and 12 branches are reached, so it must lie between
		// 1 and 13.
		levelCounter = Convert.ToInt32(LevelSelectionButton.tag);
		
		int lockState = lockedLevels[levelCounter-1];
		Debug.Log("Index Value = "+lockState);
		
		// Tag 11 is excluded here so it always falls through to the back branch, even when its
		// lock slot is open. Tag 12 reaches its own branch only while slot 11 of the table is not
		// 0.
		if (LevelSelectionButton.tag != "11" && lockState == 0)
		{
			ConstantClass.LevelNumber = levelCounter;
			// Each level branch plays the click, shows Select, turns on its own objective panel
			// and turns off the other nine. It then sets LevelCompleteCounter to that level's
			// target and resets LevelCompleteCounterTemp to 0. The targets for levels 1 to 10 are
			// 6, 7, 9, 10, 9, 11, 15, 8, 16 and 20, so choosing level 7 leaves 15 in
			// LevelCompleteCounter.
			if(levelCounter==1)
			{
                ButtonClick();
				Select.SetActive(true);
				Objective1.SetActive(true);
				Objective2.SetActive(false);
				Objective3.SetActive(false);
				Objective4.SetActive(false);
				Objective5.SetActive(false);
				Objective6.SetActive(false);
				Objective7.SetActive(false);
				Objective8.SetActive(false);
				Objective9.SetActive(false);
				Objective10.SetActive(false);

				ConstantClass.LevelCompleteCounter=6;
				ConstantClass.LevelCompleteCounterTemp=0;
			}
			else if(levelCounter==2)
			{
                ButtonClick();
				Select.SetActive(true);
				Objective2.SetActive(true);
				Objective1.SetActive(false);
				Objective3.SetActive(false);
				Objective4.SetActive(false);
				Objective5.SetActive(false);
				Objective6.SetActive(false);
				Objective7.SetActive(false);
				Objective8.SetActive(false);
				Objective9.SetActive(false);
				Objective10.SetActive(false);
				
				ConstantClass.LevelCompleteCounter=7;
				ConstantClass.LevelCompleteCounterTemp=0;
			}
			else if(levelCounter==3)
			{
				
                ButtonClick();
				Select.SetActive(true);
				Objective3.SetActive(true);
				Objective1.SetActive(false);
				Objective2.SetActive(false);
				Objective4.SetActive(false);
				Objective5.SetActive(false);
				Objective6.SetActive(false);
				Objective7.SetActive(false);
				Objective8.SetActive(false);
				Objective9.SetActive(false);
				Objective10.SetActive(false);
				
				ConstantClass.LevelCompleteCounter=9;
				ConstantClass.LevelCompleteCounterTemp=0;
			}
			else if(levelCounter==4)
			{
				
                ButtonClick();
				Select.SetActive(true);
				Objective4.SetActive(true);
				Objective1.SetActive(false);
				Objective2.SetActive(false);
				Objective3.SetActive(false);
				Objective5.SetActive(false);
				Objective6.SetActive(false);
				Objective7.SetActive(false);
				Objective8.SetActive(false);
				Objective9.SetActive(false);
				Objective10.SetActive(false);
				
				ConstantClass.LevelCompleteCounter=10;
				ConstantClass.LevelCompleteCounterTemp=0;
			}
			else if(levelCounter==5)
			{
				
                ButtonClick();
				Select.SetActive(true);
				Objective5.SetActive(true);
				Objective1.SetActive(false);
				Objective2.SetActive(false);
				Objective3.SetActive(false);
				Objective4.SetActive(false);
				Objective6.SetActive(false);
				Objective7.SetActive(false);
				Objective8.SetActive(false);
				Objective9.SetActive(false);
				Objective10.SetActive(false);
				
				ConstantClass.LevelCompleteCounter=9;
				ConstantClass.LevelCompleteCounterTemp=0;
			}
			else if(levelCounter==6)
			{
				
                ButtonClick();
				Select.SetActive(true);
				Objective6.SetActive(true);
				Objective1.SetActive(false);
				Objective2.SetActive(false);
				Objective3.SetActive(false);
				Objective4.SetActive(false);
				Objective5.SetActive(false);
				Objective7.SetActive(false);
				Objective8.SetActive(false);
				Objective9.SetActive(false);
				Objective10.SetActive(false);
				
				ConstantClass.LevelCompleteCounter=11;
				ConstantClass.LevelCompleteCounterTemp=0;
			}
			else if(levelCounter==7)
			{
				
                ButtonClick();
				Select.SetActive(true);
				Objective7.SetActive(true);
				Objective1.SetActive(false);
				Objective2.SetActive(false);
				Objective3.SetActive(false);
				Objective4.SetActive(false);
				Objective5.SetActive(false);
				Objective6.SetActive(false);
				Objective8.SetActive(false);
				Objective9.SetActive(false);
				Objective10.SetActive(false);
				
				ConstantClass.LevelCompleteCounter=15;
				ConstantClass.LevelCompleteCounterTemp=0;
			}
			else if(levelCounter==8)
			{
				
                ButtonClick();
				Select.SetActive(true);
				Objective8.SetActive(true);
				Objective1.SetActive(false);
				Objective2.SetActive(false);
				Objective3.SetActive(false);
				Objective4.SetActive(false);
				Objective5.SetActive(false);
				Objective6.SetActive(false);
				Objective7.SetActive(false);
				Objective9.SetActive(false);
				Objective10.SetActive(false);
				
				ConstantClass.LevelCompleteCounter=8;
				ConstantClass.LevelCompleteCounterTemp=0;
			}
			else if(levelCounter==9)
			{
				
                ButtonClick();
				Select.SetActive(true);
				Objective9.SetActive(true);
				Objective1.SetActive(false);
				Objective2.SetActive(false);
				Objective3.SetActive(false);
				Objective4.SetActive(false);
				Objective5.SetActive(false);
				Objective6.SetActive(false);
				Objective7.SetActive(false);
				Objective8.SetActive(false);
				Objective10.SetActive(false);
				
				ConstantClass.LevelCompleteCounter=16;
				ConstantClass.LevelCompleteCounterTemp=0;
			}
			else if(levelCounter==10)
			{
				
                ButtonClick();
				Select.SetActive(true);
				Objective10.SetActive(true);
				Objective1.SetActive(false);
				Objective2.SetActive(false);
				Objective3.SetActive(false);
				Objective4.SetActive(false);
				Objective5.SetActive(false);
				Objective6.SetActive(false);
				Objective7.SetActive(false);
				Objective8.SetActive(false);
				Objective9.SetActive(false);
				
				ConstantClass.LevelCompleteCounter=20;
				ConstantClass.LevelCompleteCounterTemp=0;
			}
			
			Debug.Log("levelNumber"+ConstantClass.LevelNumber);
		}
        else if (LevelSelectionButton.tag == "11")
        {
            Debug.Log("Back Pressed");
            ButtonClick();
            Application.LoadLevel("MainMenu");
        }
		else if(LevelSelectionButton.tag== "12")
        {
            Debug.Log("Next Pressed");
            Select.SetActive(false);
            ButtonClick();
            Debug.Log("LevelCounter " + levelCounter);
            Application.LoadLevel("LevelsObjectives");
        }


        
	}

    void ButtonClick()
    {
        ClickSound.Play();
    }
}
