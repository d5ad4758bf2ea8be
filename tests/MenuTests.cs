/*
 * Tests the menu, garage, character, level-select and objectives screens. Each test loads a level,
 * adds the screen script to a fresh object and fills its public fields with the SceneTest helpers.
 * It lets a frame pass, then calls the screen's button handler with a button whose tag picks the
 * branch. It then checks saved PlayerPrefs, which objects are active, and
 * Application.loadedLevelName. Coins, lock flags and ConstantClass statics are shared global
 * state, so each test presets them before building the screen.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : SceneTest
{
    /// <summary>
    /// Sounds are wired active and ExitDialog inactive, so a test can see the dialog open. The
    /// frame after wiring runs the menu's start-up, which the first test relies on to find the
    /// first-run prefs already saved.
    /// </summary>
    static MainMenuScript Menu()
    {
        Application.LoadLevel("MainMenu");
        MainMenuScript menu = Add<MainMenuScript>();
        Wire(menu, true, "ClickSound", "PopUpSound");
        Wire(menu, false, "ExitDialog");
        Frames(1);
        return menu;
    }

    [Fact]
    public void FirstRunSavesLocksAndCoinsAndTheMenuOpensItemsOrTheExitDialog()
    {
        MainMenuScript menu = Menu();
        // Builds the eight keys Locked0 to Locked4 and LockedC0 to LockedC2; passing the key as
        // the message names whichever one failed.
        foreach (string key in Enumerable.Range(0, 5).Select(i => "Locked" + i).Concat(Enumerable.Range(0, 3).Select(i => "LockedC" + i)))
            Assert.True(PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == 0, key);
        Assert.Equal(120000, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs));

        // PressBack presses Escape and runs one frame, so the menu's per-frame check sees the key
        // and opens the exit dialog.
        PressBack();
        Assert.True(menu.ExitDialog.activeSelf);
        menu.MainMenuButtonHandler(Tagged("No"));
        Assert.False(menu.ExitDialog.activeSelf);

        menu.MainMenuButtonHandler(Tagged("Play"));
        Assert.Equal("ItemsSelection", Application.loadedLevelName);
    }

    [Fact]
    public void LaterRunKeepsSavedBalanceAndUnlocks()
    {
        // Presetting these before Menu() shows the first-run setup leaves existing keys alone: the
        // balance stays 5000 instead of becoming 120000, and Locked2 stays 1 instead of 0.
        PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs, 5000);
        PlayerPrefs.SetInt("Locked2", 1);
        Menu();
        Assert.Equal(5000, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs));
        Assert.Equal(1, PlayerPrefs.GetInt("Locked2"));
    }

    [Fact]
    public void StoreButtonsOpenTheirAddressesAndYesQuits()
    {
        MainMenuScript menu = Menu();
        // The store buttons are seen only through console output, so Console.Out is swapped for a
        // StringWriter. The finally restores it so a throwing handler cannot leave later tests
        // writing into the buffer.
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            menu.MainMenuButtonHandler(Tagged("MoreApps"));
            menu.MainMenuButtonHandler(Tagged("RateUs"));
        }
        finally { Console.SetOut(console); }
        // Only the start of each store address is checked, so the id that follows may be anything.
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", log.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", log.ToString());

        Assert.False(Application.quitRequested);
        menu.MainMenuButtonHandler(Tagged("Yes"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ItemsMenuOpensEachScreenAndIgnoresOtherTags()
    {
        // Each tag is paired with the level expected after the press. "Other" has no branch, so
        // the level stays the ItemsSelection loaded just before.
        foreach (var (tag, level) in new[] { ("Car", "CarsSelection"), ("Character", "CharactersSelection"), ("Back", "MainMenu"), ("Other", "ItemsSelection") })
        {
            // Reloading on every pass matters because the previous tag changed the level; without
            // it "Other" would be checked against a leftover level name.
            Application.LoadLevel("ItemsSelection");
            var items = Add<ItemsSelectionScript>();
            Wire(items, true, "ClickSound");
            items.ItemsButtonHandler(Tagged(tag));
            Assert.Equal(level, Application.loadedLevelName);
        }
        // The loop ends with ItemsSelection still loaded by "Other", so this fresh script's Escape
        // check is what moves to MainMenu.
        Wire(Add<ItemsSelectionScript>(), true, "ClickSound");
        PressBack();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}

/// <summary>The car garage and the character screen share one layout: arrows, price, coins and a lock.</summary>
public class GarageTests : SceneTest
{
    /// <summary>
    /// Kept from Screen so the test bodies can press the arrows and the lock and read their active
    /// flags.
    /// </summary>
    Button left, right, lockButton;

    /// <summary>
    /// Shared set-up for both screens. The item array field differs by name (CarsArray,
    /// CharacterArray), so it is set by reflection. LockBtn holds the object of a real Button,
    /// which lets the test both press it and see it shown or hidden. Only the first item starts
    /// active.
    /// </summary>
    T Screen<T>(string itemsField, string items, int count) where T : Component
    {
        T screen = Add<T>();
        Wire(screen, true, "NextBtn", "PriceTxt", "CoinsTxt", "unlock_unlocked", "LockedText", "ClickSound");
        lockButton = Add<Button>("LockBtn");
        screen.GetType().GetField("LockBtn").SetValue(screen, lockButton.gameObject);
        GameObject[] shown = Objs(items, count);
        foreach (GameObject other in shown.Skip(1)) other.SetActive(false);
        screen.GetType().GetField(itemsField).SetValue(screen, shown);
        left = Tagged("Left");
        right = Tagged("Right");
        return screen;
    }

    CarSelectionScript Garage()
    {
        // Five cars plus five matching images, with all but the first image hidden. One frame runs
        // start-up before the first check.
        var garage = Screen<CarSelectionScript>("CarsArray", "Car", 5);
        garage.CarsImageArray = Objs("CarImage", 5);
        foreach (GameObject image in garage.CarsImageArray.Skip(1)) image.SetActive(false);
        Frames(1);
        return garage;
    }

    CharacterSelectionScript Characters()
    {
        var characters = Screen<CharacterSelectionScript>("CharacterArray", "Character", 3);
        // The character screen is checked by which texture its material shows, so a material and
        // three distinct textures are supplied.
        characters.Mat = new Material();
        characters.Tex1 = new Texture();
        characters.Tex2 = new Texture();
        characters.Tex3 = new Texture();
        Frames(1);
        return characters;
    }

    [Fact]
    public void ArrowsStepThroughFiveCarsShowingOnlyThatCarAndItsPrice()
    {
        CarSelectionScript garage = Garage();
        int[] prices = { 120000, 200000, 350000, 500000, 750000 };
        // A car counts as shown when its price text matches and only that car and its image are
        // active. The left arrow is hidden on car 0 and the right arrow on car 4.
        void Shows(int car)
        {
            Assert.Equal(prices[car].ToString(), garage.PriceTxt.text);
            for (int other = 0; other < 5; other++)
                Assert.True(garage.CarsArray[other].activeSelf == (other == car) && garage.CarsImageArray[other].activeSelf == (other == car));
            Assert.Equal(car > 0, left.gameObject.activeSelf);
            Assert.Equal(car < 4, right.gameObject.activeSelf);
        }
        Shows(0);
        // Walks right to the last car and back to the first, letting a frame pass after each press
        // before checking.
        foreach (var (arrow, car) in new[] { (right, 1), (right, 2), (right, 3), (right, 4), (left, 3), (left, 2), (left, 1), (left, 0) })
        {
            garage.CarsSelectionButtonHandler(arrow);
            Frames(1);
            Shows(car);
        }
    }

    [Fact]
    public void UnlockBuysALockedCarOnlyWithEnoughSavedCoins()
    {
        // 250000 coins buys car 1 at 200000, leaving 50000, which is less than car 2's 350000.
        PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs, 250000);
        CarSelectionScript garage = Garage();
        garage.CarsSelectionButtonHandler(right);
        Frames(1);
        // A locked car shows LockedText and the lock button and hides NextBtn until it is bought.
        Assert.True(garage.LockedText.activeSelf && lockButton.gameObject.activeSelf && !garage.NextBtn.activeSelf);
        Assert.Equal("Unlock", garage.unlock_unlocked.text);

        garage.CarsSelectionButtonHandler(lockButton);
        Frames(1);
        Assert.Equal(50000, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs));
        Assert.Equal(1, PlayerPrefs.GetInt("Locked1"));
        Assert.True(!garage.LockedText.activeSelf && garage.NextBtn.activeSelf);
        Assert.Equal("Unlocked", garage.unlock_unlocked.text);
        // Pressing the lock again on a car already owned leaves the balance at 50000.
        garage.CarsSelectionButtonHandler(lockButton);
        Assert.Equal(50000, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs));

        garage.CarsSelectionButtonHandler(right);
        Frames(1);
        garage.CarsSelectionButtonHandler(lockButton);
        Frames(1);
        Assert.Equal(50000, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs));
        Assert.Equal(0, PlayerPrefs.GetInt("Locked2"));
        Assert.Equal("Unlock", garage.unlock_unlocked.text);
    }

    [Fact]
    public void GarageNextOpensGamePlayAndBackAndTheBackKeyOpenItems()
    {
        // Each call to Garage() builds a fresh screen, since the previous press changed the loaded
        // level.
        Garage().CarsSelectionButtonHandler(Tagged("Next"));
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Garage().CarsSelectionButtonHandler(Tagged("Back"));
        Assert.Equal("ItemsSelection", Application.loadedLevelName);
        Garage();
        PressBack();
        Assert.Equal("ItemsSelection", Application.loadedLevelName);
    }

    [Fact]
    public void CharacterArrowsDressTheHeroAndUnlockSpendsCoinsOnlyWhenEnough()
    {
        // 600000 buys character 1 at 500000, leaving 100000, which is less than character 2's
        // 850000.
        PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs, 600000);
        CharacterSelectionScript characters = Characters();
        Texture[] textures = { characters.Tex1, characters.Tex2, characters.Tex3 };
        int[] prices = { 300000, 500000, 850000 };
        foreach (var (arrow, hero) in new[] { (right, 1), (right, 2), (left, 1), (left, 0) })
        {
            characters.CharactersSelectionButtonHandler(arrow);
            Frames(1);
            Assert.Same(textures[hero], characters.Mat.mainTexture);
            // HeroNumber is one more than the array index, so the first hero is 1.
            Assert.Equal(hero + 1, HeroActivation.HeroNumber);
            Assert.Equal(prices[hero].ToString(), characters.PriceTxt.text);
            Assert.True(characters.CharacterArray[hero].activeSelf && characters.CharacterArray.Count(c => c.activeSelf) == 1);
            Assert.Equal(hero < 2, right.gameObject.activeSelf);
        }

        characters.CharactersSelectionButtonHandler(right);
        Frames(1);
        characters.CharactersSelectionButtonHandler(lockButton);
        Assert.Equal(100000, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs));
        Assert.Equal(1, PlayerPrefs.GetInt("LockedC1"));
        characters.CharactersSelectionButtonHandler(right);
        Frames(1);
        characters.CharactersSelectionButtonHandler(lockButton);
        Assert.Equal(100000, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs));
        Assert.Equal(0, PlayerPrefs.GetInt("LockedC2"));
        PressBack();
        Assert.Equal("ItemsSelection", Application.loadedLevelName);
    }
}

public class LevelSelectionTests : SceneTest
{
    /// <summary>
    /// Filled by Levels(); each objective's index is the level number minus one.
    /// </summary>
    GameObject[] buttons, objectives;

    /// <summary>
    /// Builds ten LevelButton objects under Level, each with one child named Lock, which the tests
    /// read as GetChild(0). Select and the ten Objective panels start inactive.
    /// </summary>
    LevelSelectionScript Levels()
    {
        Application.LoadLevel("LevelSelection");
        var levels = Add<LevelSelectionScript>();
        Wire(levels, true, "ClickSound", "Level", "Back");
        Wire(levels, false, "Select");
        // Wire returns the created values in field order, so Objective1 lands at index 0.
        objectives = Wire(levels, false, Numbered("Objective", 10)).Cast<GameObject>().ToArray();
        buttons = Objs("LevelButton", 10);
        foreach (GameObject button in buttons)
        {
            button.transform.parent = levels.Level.transform;
            Obj("Lock").transform.parent = button.transform;
        }
        Frames(1);
        return levels;
    }

    [Fact]
    public void SavedProgressOpensThatManyLevelsAndAFirstRunSavesOne()
    {
        // Progress 1 is a first run with nothing saved, which must save 1. With 3 preset, buttons
        // 0 to 2 lose their lock and gain a BoxCollider, while buttons 3 to 9 keep the lock.
        foreach (int progress in new[] { 1, 3 })
        {
            if (progress > 1) PlayerPrefs.SetInt(ConstantClass.Player_Last_Unlock, progress);
            Levels();
            Assert.Equal(progress, PlayerPrefs.GetInt(ConstantClass.Player_Last_Unlock));
            for (int i = 0; i < 10; i++)
            {
                Assert.Equal(i >= progress, buttons[i].transform.GetChild(0).gameObject.activeSelf);
                Assert.Equal(i < progress, buttons[i].GetComponent<BoxCollider>() != null);
            }
        }
    }

    [Fact]
    public void UnlockedLevelShowsItsObjectiveAndSetsItsTarget()
    {
        PlayerPrefs.SetInt(ConstantClass.Player_Last_Unlock, 10);
        LevelSelectionScript levels = Levels();
        // Target count for each level, index 0 being level 1.
        int[] targets = { 6, 7, 9, 10, 9, 11, 15, 8, 16, 20 };
        for (int level = 1; level <= 10; level++)
        {
            // Set to 3 before each press to show the handler resets it to 0.
            ConstantClass.LevelCompleteCounterTemp = 3;
            levels.LevelsSelectionButtonHandler(Tagged(level.ToString()));
            Assert.Equal(level, ConstantClass.LevelNumber);
            Assert.True(levels.Select.activeSelf && objectives[level - 1].activeSelf && objectives.Count(o => o.activeSelf) == 1);
            Assert.Equal(targets[level - 1], ConstantClass.LevelCompleteCounter);
            Assert.Equal(0, ConstantClass.LevelCompleteCounterTemp);
        }
    }

    [Fact]
    public void LockedLevelDoesNothingAndBackNextAndTheBackKeyNavigate()
    {
        // On a fresh run only level 1 is open, so pressing 2 leaves LevelNumber at 1 and objective
        // 2 hidden.
        LevelSelectionScript levels = Levels();
        levels.LevelsSelectionButtonHandler(Tagged("1"));
        levels.LevelsSelectionButtonHandler(Tagged("2"));
        Assert.Equal(1, ConstantClass.LevelNumber);
        Assert.False(objectives[1].activeSelf);

        // Tag 12 leaves Select inactive and loads LevelsObjectives, while tag 11 on a new screen
        // loads MainMenu.
        levels.LevelsSelectionButtonHandler(Tagged("12"));
        Assert.False(levels.Select.activeSelf);
        Assert.Equal("LevelsObjectives", Application.loadedLevelName);
        Levels().LevelsSelectionButtonHandler(Tagged("11"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Levels();
        PressBack();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void ObjectivesShowOnlyTheChosenLevelsPanelAndNavigate()
    {
        // LevelNumber is set before loading so the screen's first frame reads the level to show.
        LevelObjectivesScript Objectives(int level)
        {
            ConstantClass.LevelNumber = level;
            Application.LoadLevel("LevelsObjectives");
            var screen = Add<LevelObjectivesScript>();
            Wire(screen, true, "ClickSound");
            objectives = Wire(screen, false, Numbered("ObjLevel", 10)).Cast<GameObject>().ToArray();
            Frames(1);
            return screen;
        }
        // Levels 0 and 11 are out of range and show no panel; levels 1 to 10 show only panel level
        // minus one.
        for (int level = 0; level <= 11; level++)
        {
            Objectives(level);
            for (int i = 0; i < 10; i++) Assert.Equal(i + 1 == level, objectives[i].activeSelf);
        }
        Objectives(1).LevelObjectivesButtonHandler(Tagged("Next"));
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Objectives(1).LevelObjectivesButtonHandler(Tagged("Back"));
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        // The back key goes to CarsSelection, while the Back button goes to LevelSelection.
        Objectives(1);
        PressBack();
        Assert.Equal("CarsSelection", Application.loadedLevelName);
    }
}
