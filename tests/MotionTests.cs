/*
 * Tests per-frame movement and rotation scripts by setting Input axes, touches, keys and Screen
 * size, then advancing frames with a fixed delta. The default delta is 0.1 s, so each result can
 * be checked as rate times elapsed time. Walking and touch-turning use a main camera, so those
 * tests create one with a chosen yaw first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MotionTests : SceneTest
{
    /// <summary>
    /// Tagged MainCamera and turned only about Y by the given yaw.
    /// </summary>
    static Camera MainCamera(float yaw)
    {
        Camera camera = Add<Camera>("MainCamera");
        camera.tag = "MainCamera";
        camera.transform.localEulerAngles = new Vector3(0, yaw, 0);
        return camera;
    }

    [Fact]
    public void HoldButtonsWalkThreeUnitsASecondAlongTheCamerasFacing()
    {
        // A yaw of 90 faces +x, so walking shows up in position.x.
        MainCamera(90);
        var walker = Add<Movement>("Player");
        walker.FPSController = walker.gameObject.AddComponent<CharacterController>();
        Animation animation = walker.gameObject.AddComponent<Animation>();
        Wire(walker, true, "footSound");
        Frames(10);
        Assert.Equal(0, walker.transform.position.x);
        Assert.False(walker.footSound.isPlaying);

        walker.MoveForward();
        Assert.Equal("RunForward", animation.clipName);
        // Ten frames of 0.1 s make one second, and at three units a second x reaches 3.
        Frames(10);
        Assert.Equal(3, walker.transform.position.x, 3);
        Assert.True(walker.footSound.isPlaying);
        walker.StopForward();
        Assert.Equal("Idle", animation.clipName);

        walker.MoveBackwards();
        Assert.Equal("RunBackward", animation.clipName);
        // Half a second backwards brings x from 3 to 1.5; after StopBackwards five more frames
        // leave it there.
        Frames(5);
        Assert.Equal(1.5, walker.transform.position.x, 3);
        walker.StopBackwards();
        Assert.Equal("Idle", animation.clipName);
        Frames(5);
        Assert.Equal(1.5, walker.transform.position.x, 3);
    }

    [Fact]
    public void MouseTurnsYawAndPitchWithPitchHeldWithinSixtyDegrees()
    {
        var look = Add<SmoothRotationScript>();
        // At 15 degrees per axis unit, Mouse X 1 gives 15 of yaw and Mouse Y 10 would give 150 of
        // pitch, which is clamped to 60.
        Input.SetAxis("Mouse X", 1);
        Input.SetAxis("Mouse Y", 10);
        Frames(1);
        Assert.Equal(new[] { 60f, 15f }, new[] { look.transform.localEulerAngles.x, look.transform.localEulerAngles.y });
        Input.SetAxis("Mouse Y", -10);
        Frames(1);
        Assert.Equal(new[] { -60f, 15f }, new[] { look.transform.localEulerAngles.x, look.transform.localEulerAngles.y });

        // In MouseX mode the pitch stays at -60 and the asserted yaw is 0.
        look.axes = SmoothRotationScript.RotationAxes.MouseX;
        Input.SetAxis("Mouse X", 1);
        Input.SetAxis("Mouse Y", 1);
        Frames(1);
        Assert.Equal(new[] { -60f, 0f }, new[] { look.transform.localEulerAngles.x, look.transform.localEulerAngles.y });

        look.axes = SmoothRotationScript.RotationAxes.MouseY;
        Input.SetAxis("Mouse X", 1);
        // In MouseY mode, Mouse Y 2 at 15 degrees a unit lifts the pitch from -60 to -30.
        Input.SetAxis("Mouse Y", 2);
        Frames(1);
        Assert.Equal(new[] { -30f, 0f }, new[] { look.transform.localEulerAngles.x, look.transform.localEulerAngles.y });
    }

    [Fact]
    public void OnAndroidTouchDragsRightOfTheLeftQuarterTurnTheViewEased()
    {
        Application.platform = RuntimePlatform.Android;
        // On the 800-wide screen the left quarter ends at x 200. A touch at 600 turns the view,
        // while one at 100 or while paused does not. A turn is eased: partway after one frame,
        // then about 10 degrees after thirty more.
        foreach (var (x, paused, turns) in new[] { (600f, false, true), (100f, false, false), (600f, true, false) })
        {
            Application.LoadLevel("GamePlay");
            MainCamera(0);
            var look = Add<SmoothRotationScript>();
            ConstantClass.isLevelPaused = paused;
            Input.AddTouch(new Touch { position = new Vector2(x, 200), deltaPosition = new Vector2(10, 0) });
            Frames(1);
            float eased = look.transform.localEulerAngles.y;
            Frames(30);
            Assert.Equal(turns, eased > 0 && eased < 10);
            Assert.Equal(turns ? 10 : 0, look.transform.localEulerAngles.y, 1);
        }
    }

    [Fact]
    public void PropsTurnCarsAtFifteenDegreesAndOthersAfterSixSeconds()
    {
        var car = Add<RotateCar>();
        var prop = Add<SimpleRotate>();
        var prop1 = Add<SimpleRotate1>();
        prop.speedDir = prop1.speedDir = new Vector3(0, 30, 0);
        // One-second frames: seven seconds at 15 degrees a second turn the car to 105.
        Frames(7, 1);
        Assert.Equal(105, car.transform.localEulerAngles.y, 3);
        Assert.True(prop.transform.localEulerAngles.y == 0 && prop1.transform.localEulerAngles.y == 0);
        Frames(2, 1);
        // At nine seconds the props read 60, which is two seconds of turning at 30 degrees a
        // second.
        Assert.True(prop.transform.localEulerAngles.y == 60 && prop1.transform.localEulerAngles.y == 60);
    }

    [Fact]
    public void TrafficStartsAtOneOfItsTargets()
    {
        var traffic = Add<TrafficMovement>();
        Wire(traffic, true, "Source");
        traffic.target = Enumerable.Range(1, 3).Select(i => Obj("Target" + i).transform).ToArray();
        for (int i = 0; i < 3; i++) traffic.target[i].position = new Vector3(i + 1, 0, 0);
        Frames(1);
        // The start target is not fixed, so any of the three positions passes.
        Assert.Contains(traffic.Source.transform.position.x, new[] { 1f, 2f, 3f });
    }

    [Fact]
    public void ScreenHelpersScaleFromTheLayoutAndReadTheBackKey()
    {
        // Against the 800 x 480 layout, the width doubles (400 becomes 800) and the height scales
        // by 2.25 (240 becomes 540).
        Screen.width = 1600;
        Screen.height = 1080;
        Assert.Equal(800, Utils.getX(400));
        Assert.Equal(540, Utils.getY(240));
        var utils = new Utils();
        Assert.False(utils.isBackKeyPressed());
        // Escape reads as pressed only until the next frame passes.
        Input.PressKey(KeyCode.Escape);
        Assert.True(utils.isBackKeyPressed());
        Frames(1);
        Assert.False(utils.isBackKeyPressed());
    }
}
