using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameControllerTests : SceneTest
{
    /// <summary>
    /// Builds a fresh gameplay scene around a GameControllerScript and runs one frame so its Awake
    /// and Start run before the test acts.
    /// </summary>
    static GameControllerScript Controller()
    {
        // Unloads any earlier scene, so loops that call this helper again get a controller with no
        // leftover objects.
        Application.LoadLevel("GamePlay");
        var controller = Add<GameControllerScript>();
        controller.gameObject.AddComponent<AudioSource>();
        Wire(controller, true, "HelpPopUp", "PopUpSound", "ClickSound", "SuccessMusic", "FailMusic");
        Wire(controller, false, "HealthFail", "BustedFail", "TimeFail", "SuccessDialog", "FailDialog", "PauseDialog");
        Frames(1);
        return controller;
    }

    [Fact]
    public void StartClearsTheRoundAndHelpClosesByItselfAfterTenSeconds()
    {
        // All four flags start true, so the next assertion shows the controller's setup frame
        // cleared each of them.
        ConstantClass.isLevelFailed = ConstantClass.isLevelFailedBusted = ConstantClass.C3Stolen = ConstantClass.CarValueZero = true;
        GameControllerScript controller = Controller();
        Assert.False(ConstantClass.isLevelFailed || ConstantClass.isLevelFailedBusted || ConstantClass.C3Stolen || ConstantClass.CarValueZero);
        // A coroutine cannot resume in the frame it yielded, and it waits until scaled time
        // reaches its due time, so 19 frames of 0.5 give 9.5 seconds, short of ten.
        Frames(19, 0.5f);
        Assert.True(controller.HelpPopUp.activeSelf);
        // Two more half-second frames make 10.5 seconds, past the ten-second mark, so the help
        // pop-up must be closed now.
        Frames(2, 0.5f);
        Assert.False(controller.HelpPopUp.activeSelf);
    }

    [Fact]
    public void BackKeyClosesHelpThenPausesAndResumeBringsTimeBack()
    {
        GameControllerScript controller = Controller();
        // Help is open after setup, so the first back press only closes it and opens no pause
        // dialog.
        PressBack();
        Assert.False(controller.HelpPopUp.activeSelf || controller.PauseDialog.activeSelf);
        // With nothing open, the second back press pauses: the dialog shows and time scale drops
        // to 0.
        PressBack();
        Assert.True(controller.PauseDialog.activeSelf && ConstantClass.isLevelPaused);
        Assert.Equal(0, Time.timeScale);

        controller.GamePlayButtonHandler(Tagged("Resume"));
        Assert.False(controller.PauseDialog.activeSelf || ConstantClass.isLevelPaused);
        Assert.Equal(1, Time.timeScale);

        controller.GamePlayButtonHandler(Tagged("Help"));
        Assert.True(controller.HelpPopUp.activeSelf);
        controller.GamePlayButtonHandler(Tagged("Close2"));
        Assert.False(controller.HelpPopUp.activeSelf);
        controller.GamePlayButtonHandler(Tagged("Pause"));
        Assert.True(controller.PauseDialog.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void DialogButtonsReloadOrLeaveTheLevel()
    {
        // Each row is a button tag, the level it should load, and the time scale expected
        // afterwards; only Items leaves time stopped.
        foreach (var (tag, level, timeScale) in new[] { ("Restart", "GamePlay", 1), ("Next", "ItemsSelection", 1), ("Home", "MainMenu", 1), ("Items", "ItemsSelection", 0) })
        {
            GameControllerScript controller = Controller();
            // Time is stopped first so the row's expected time scale shows whether the button
            // restored it.
            Time.timeScale = 0;
            ConstantClass.C2Stolen = true;
            controller.GamePlayButtonHandler(Tagged(tag));
            Assert.Equal(level, Application.loadedLevelName);
            // Loading a level unloads the old scene's objects, so the controller is no longer
            // active in the hierarchy.
            Assert.False(controller.gameObject.activeInHierarchy);
            Assert.Equal(timeScale, Time.timeScale);
            // Only Restart keeps the stolen flag set true just before the press; the other buttons
            // leave it cleared.
            Assert.Equal(tag != "Restart", ConstantClass.C2Stolen);
        }
    }

    [Fact]
    public void CompletingTheSavedLevelRaisesProgressAndShowsSuccessASecondLater()
    {
        // Saved progress is 2 in both rows: finishing level 2 raises it to 3, while finishing
        // level 1 leaves it at 2.
        foreach (var (played, progress) in new[] { (2, 3), (1, 2) })
        {
            PlayerPrefs.SetInt(ConstantClass.Player_Last_Unlock, 2);
            ConstantClass.LevelNumber = played;
            GameControllerScript controller = Controller();
            ConstantClass.isLevelCompleted = true;
            // Three frames of 0.25 give 0.75 seconds: progress is already saved but the success
            // dialog is not yet shown.
            Frames(3, 0.25f);
            Assert.Equal(progress, PlayerPrefs.GetInt(ConstantClass.Player_Last_Unlock));
            Assert.False(controller.SuccessDialog.activeSelf);
            // Two more frames reach 1.25 seconds, past one second, so the dialog and success music
            // are on and time is stopped.
            Frames(2, 0.25f);
            Assert.True(controller.SuccessDialog.activeSelf && controller.SuccessMusic.isPlaying);
            Assert.Equal(0, Time.timeScale);
            Time.timeScale = 1;
        }
    }

    [Fact]
    public void FailingShowsTheFailDialogWithItsReasonASecondLater()
    {
        // Each reason selects a flag named isLevelFailedTime, isLevelFailedBusted or
        // isLevelFailedHealth, set by reflection next to the general fail flag.
        foreach (string reason in new[] { "Time", "Busted", "Health" })
        {
            GameControllerScript controller = Controller();
            ConstantClass.isLevelFailed = true;
            typeof(ConstantClass).GetField("isLevelFailed" + reason).SetValue(null, true);
            Frames(3, 0.25f);
            Assert.False(controller.FailDialog.activeSelf);
            Frames(2, 0.25f);
            Assert.True(controller.FailDialog.activeSelf && controller.FailMusic.isPlaying);
            Assert.Equal(0, Time.timeScale);
            // Exactly one reason panel may be active, and its name with Fail removed must equal
            // the reason set in this row.
            Assert.Equal(new[] { reason }, new[] { controller.TimeFail, controller.BustedFail, controller.HealthFail }.Where(p => p.activeSelf).Select(p => p.name.Replace("Fail", "")));
            Time.timeScale = 1;
        }
    }

    [Fact]
    public void LevelSetupShowsTheChosenLevelTheBoughtCarsAndTheHero()
    {
        // Level 2 should show only the second of the three level objects, index 1.
        ConstantClass.LevelNumber = 2;
        var levels = Add<LevelController>();
        levels.Levels = Objs("Level", 3, false);
        // Cars 1 and 3 are saved as unlocked, so of the five numbered cars only indexes 1 and 3
        // should end up active.
        PlayerPrefs.SetInt("Locked1", 1);
        PlayerPrefs.SetInt("Locked3", 1);
        object[] cars = Wire(Add<CarsActivation>(), false, Numbered("Car", 5));
        HeroActivation.HeroNumber = 3;
        var hero = Add<HeroActivation>();
        hero.Mat = new Material();
        hero.Tex3 = new Texture();
        ConstantClass.C4Stolen = ConstantClass.CarValueZero = true;
        // Adding ConstantClass and running a frame is what clears the stolen and zero-value flags
        // set just before.
        Add<ConstantClass>();
        Frames(1);

        Assert.Equal(new[] { false, true, false }, levels.Levels.Select(l => l.activeSelf));
        Assert.Equal(new[] { false, true, false, true, false }, cars.Cast<GameObject>().Select(c => c.activeSelf));
        Assert.Same(hero.Tex3, hero.Mat.mainTexture);
        Assert.False(ConstantClass.C4Stolen || ConstantClass.CarValueZero);
    }
}

public class CarTests : SceneTest
{
    [Fact]
    public void HeroGetsIntoACarInItsTriggerAndOutAtItsCube()
    {
        var control = Add<CarInOutControl>();
        Wire(control, true, "Character", "CharacterControls", "cube2");
        Wire(control, false, "CarInBtn", "CarOutBtn", "CarControls2", "MainCameraCar2");
        control.cube2.transform.position = new Vector3(5, 0, 7);
        control.GreenA2 = Obj("Marker2");
        SpriteRenderer marker = control.GreenA2.AddComponent<SpriteRenderer>();
        Invoke invoke = control.GreenA2.AddComponent<Invoke>();
        control.GreenCircle = marker.sprite = new Sprite();
        GameObject car = Obj("Car");
        car.tag = "Car2";
        var trigger = car.AddComponent<CarInTrigger>();
        trigger.CarInButon = control.CarInBtn;
        trigger.GreenArrow = new Sprite();
        trigger.GreenC2 = control.GreenA2;
        trigger.CarControls2 = control.CarControls2;
        trigger.MainCameraCar2 = control.MainCameraCar2;
        GameObject passedCar = Obj("PassedCar");
        passedCar.tag = "Car1";
        var passed = passedCar.AddComponent<CarInTrigger>();
        passed.CarInButon = control.CarInBtn;
        Wire(passed, false, "GreenC1", "CarControls1", "MainCameraCar1");
        passed.GreenC1.AddComponent<SpriteRenderer>();
        passed.GreenC1.AddComponent<Invoke>();
        Frames(1);

        // A collider that is not tagged Hero enters the trigger, and the car-in button must stay
        // hidden.
        car.SendMessage("OnTriggerEnter", Add<BoxCollider>("Dog"));
        Assert.False(control.CarInBtn.activeSelf);
        BoxCollider hero = Add<BoxCollider>("Hero");
        hero.tag = "Hero";
        // The hero passes through car 1's trigger and leaves it first, so later asserts can show
        // that car 1 took no part in the entry.
        passedCar.SendMessage("OnTriggerEnter", hero);
        passedCar.SendMessage("OnTriggerExit", hero);
        car.SendMessage("OnTriggerEnter", hero);
        Assert.True(control.CarInBtn.activeSelf);
        // Leaving car 2's trigger hides the button again, so the hero re-enters before pressing
        // CarIn.
        car.SendMessage("OnTriggerExit", hero);
        Assert.False(control.CarInBtn.activeSelf);
        car.SendMessage("OnTriggerEnter", hero);

        // The frame after the press lets the scripts' per-frame code run before the car-in state
        // is checked.
        control.CarButtonController(Tagged("CarIn"));
        Frames(1);
        Assert.False(control.Character.activeSelf || control.CharacterControls.activeSelf || control.CarInBtn.activeSelf);
        Assert.True(control.CarOutBtn.activeSelf && control.CarControls2.activeSelf && control.MainCameraCar2.activeSelf);
        Assert.Same(trigger.GreenArrow, marker.sprite);
        Assert.False(invoke.enabled);
        Assert.True(ConstantClass.C2Stolen);
        Assert.Equal(2, CarInTrigger.CarNumber);
        // Car 1's controls, camera and stolen flag stay off, since the hero left its trigger
        // before entering car 2.
        Assert.False(passed.CarControls1.activeSelf || passed.MainCameraCar1.activeSelf || ConstantClass.C1Stolen);

        control.CarButtonController(Tagged("CarOut"));
        Assert.True(control.Character.activeSelf && control.CharacterControls.activeSelf && !control.CarOutBtn.activeSelf);
        // The hero is put back at cube2's z, which was set to 7 in the setup.
        Assert.Equal(7, control.Character.transform.position.z);
        Assert.False(control.CarControls2.activeSelf || control.MainCameraCar2.activeSelf);
        Assert.Same(control.GreenCircle, marker.sprite);
        Assert.True(invoke.enabled);
        Assert.False(ConstantClass.C2Stolen || CarInOutControl.buttonPressed);
    }

    /// <summary>
    /// Sets the car number and saved coins before adding CarValue, so its first frame shows that
    /// car's starting value and the balance.
    /// </summary>
    static CarValue Value(int carNumber, int coins)
    {
        CarInTrigger.CarNumber = carNumber;
        PlayerPrefs.SetInt(ConstantClass.Coins_Player_Prefs, coins);
        var value = Add<CarValue>();
        Wire(value, true, "CarValueText", "CoinsText");
        Frames(1);
        return value;
    }

    static void Hit(CarValue value, string tag)
    {
        GameObject other = Obj(tag);
        other.tag = tag;
        value.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
    }

    [Fact]
    public void FootPathHitsTakeFromTheCarsValueUntilNothingIsLeftAndTheLevelFails()
    {
        CarValue value = Value(1, 1000);
        // Car 1 starts at 120000.
        Assert.Equal("120000", value.CarValueText.text);
        Assert.Equal("1000", value.CoinsText.text);
        // A Wall hit leaves the value alone; the FootPath hit after it takes 5000, from 120000 to
        // 115000.
        Hit(value, "Wall");
        Hit(value, "FootPath");
        Assert.Equal("115000", value.CarValueText.text);
        // 22 more hits at 5000 each take 110000, leaving 5000, which is still above zero so the
        // level has not failed.
        for (int i = 0; i < 22; i++) Hit(value, "FootPath");
        Assert.Equal("5000", value.CarValueText.text);
        Assert.False(ConstantClass.isLevelFailed);
        // One more hit takes the last 5000: the value is exactly 0, the level fails for health and
        // the car number is reset to 0.
        Hit(value, "FootPath");
        Assert.Equal("0", value.CarValueText.text);
        Assert.True(ConstantClass.isLevelFailed && ConstantClass.isLevelFailedHealth);
        Assert.Equal(0, CarInTrigger.CarNumber);
    }

    [Fact]
    public void DeliveringAtTheEndBanksTheRemainingValueAndCompletesTheLevel()
    {
        // Car 3 with 1000 coins is hit once on the foot path before delivery.
        CarValue value = Value(3, 1000);
        Hit(value, "FootPath");
        GameObject end = Obj("End");
        end.tag = "End";
        value.gameObject.SendMessage("OnTriggerEnter", end.AddComponent<BoxCollider>());
        // 346000 is the 1000 saved coins plus the 345000 the car is still worth after that hit.
        Assert.Equal(346000, PlayerPrefs.GetInt(ConstantClass.Coins_Player_Prefs));
        Assert.Equal("346000", value.CoinsText.text);
        Assert.True(ConstantClass.isLevelCompleted);
        Assert.False(end.activeSelf);
    }

    [Fact]
    public void PoliceChaseAStolenCarInRangeAndBustItUpClose()
    {
        foreach (var (distance, busted) in new[] { (100f, true), (401f, false) })
        {
            // Each row starts from a newly loaded scene; the car sits 100 units away in one row
            // and 401 in the other.
            Application.LoadLevel("GamePlay");
            var police = Add<PoliceChase>();
            NavMeshAgent agent = police.gameObject.AddComponent<NavMeshAgent>();
            police.PoliceCar = police.gameObject;
            police.C1 = Obj("Car1").transform;
            police.C1.position = new Vector3(0, 0, distance);
            ConstantClass.C1Stolen = true;
            ConstantClass.isLevelFailed = ConstantClass.isLevelFailedBusted = false;
            Frames(10);
            // Within ten frames the near car already draws the police forward to z 10, while the
            // far car leaves them at the start.
            Assert.Equal(busted ? 10 : 0, police.transform.position.z, 3);
            Frames(90);
            float gap = Vector3.Distance(police.C1.position, police.transform.position);
            // After 100 frames a busted chase ends with the police car stopped between 13 and 15
            // units from the car, the stolen flag cleared and the agent's speed at 10; out of
            // range the speed stays at its default 3.5.
            Assert.Equal(busted, gap <= 15 && gap > 13);
            Assert.Equal(busted, ConstantClass.isLevelFailed && ConstantClass.isLevelFailedBusted);
            Assert.Equal(!busted, ConstantClass.C1Stolen);
            Assert.Equal(busted ? 10 : 3.5f, agent.speed);
        }
    }
}

public class HealthAndTimerTests : SceneTest
{
    [Fact]
    public void EachHitTakesOneHealthAndFlashesAndExactlyZeroFailsTheLevel()
    {
        var health = Add<PlayerHealth>();
        Wire(health, true, "damageImage", "healthSlider");
        // Health starts at 2, so the first hit brings it to 1 and the second to exactly 0.
        health.healthSlider.value = 2;
        Frames(1);
        health.TakeDamage();
        Frames(1);
        Assert.Equal(1, health.healthSlider.value);
        Assert.Equal(health.flashColor.a, health.damageImage.color.a);
        // Ten frames later the flash has begun to fade, so the image alpha is under 1.
        Frames(10);
        Assert.True(health.damageImage.color.a < 1);
        Assert.False(ConstantClass.isLevelFailed);

        health.TakeDamage();
        Assert.True(ConstantClass.isLevelFailed && ConstantClass.isLevelFailedHealth);
        // The flag is cleared so a hit below zero can show it sets nothing more; only reaching
        // exactly zero fails the level.
        ConstantClass.isLevelFailed = false;
        health.TakeDamage();
        Assert.False(ConstantClass.isLevelFailed);
    }

    [Fact]
    public void TimerCountsDownFromSevenMinutesAndFailsTheLevelWhenItRunsOut()
    {
        // The timer starts at seven minutes, 420 seconds, and after one second shows 06:59.
        Text timer = Add<Text>("Timer");
        timer.gameObject.AddComponent<TimerCounter>();
        Frames(1, 1);
        Assert.Equal("06:59", timer.text);
        // A 124-second frame brings the total to 125 seconds, leaving 295, shown as 04:55.
        Frames(1, 124);
        Assert.Equal("04:55", timer.text);
        // Five 59-second frames take exactly 295 more, so 00:00 shows while the level has still
        // not failed.
        Frames(5, 59);
        Assert.Equal("00:00", timer.text);
        Assert.False(ConstantClass.isLevelFailed);
        // Only the next frame, with the clock already at zero, fails the level for time.
        Frames(1);
        Assert.True(ConstantClass.isLevelFailed && ConstantClass.isLevelFailedTime);
    }
}
