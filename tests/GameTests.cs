using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so that the tests, which share the game's statics, do not run in parallel.
public class GameTests
{
    /// <summary>
    /// xUnit constructs the class anew for every test, so each test gets its own scene, and
    /// BuildScene clears FrameLoop first.
    /// </summary>
    Example s = Example.BuildScene();

    public GameTests()
    {
        // FrameLoop.Clear leaves these statics alone, so without this one test's score or choice
        // would leak into the next.
        WheelsScript.score = WheelsScript.displayscore = 0;
        CarSelecter.carSelected = LevelSelector.levelSelected = 0;
        FrameLoop.Run(1);
    }

    void Torque(float t) { Assert.All(s.wheels.wheelColliders, w => Assert.Equal(t, w.motorTorque)); }

    /// <summary>
    /// Returns the angle recorded for the needle in the one frame run at this speed, since
    /// GUI.drawn is cleared before each OnGUI pass.
    /// </summary>
    float Needle(Texture2D needle, float speed)
    {
        s.body.velocity = new Vector3(0, 0, speed);
        FrameLoop.Run(1);
        return GUI.drawn.Find(d => d.tex == needle).angle;
    }

    [Fact]
    public void FixedUpDrivesShowsScoreAndBurnsFuel()
    {
        s.wheels.FixedUp();
        s.wheels.FixedUp();
        Torque(1000);
        // The constructor's frame plus these 45 ends at frame 46, about 0.77 s; the next 60 reach
        // frame 106, about 1.77 s.
        FrameLoop.Run(45);
        Assert.Equal(0, WheelsScript.score);
        FrameLoop.Run(60);
        Assert.Equal((2, 2), (WheelsScript.score, WheelsScript.displayscore));
        Assert.Equal("Score: 2", s.wheels.scoreText.text);
        // 24 timed drains, and 0.002 on each of the 104 frames since FixedUp
        Assert.Equal(1 - 0.024f - 0.208f, s.wheels.Healthbar.fillAmount, 3);
    }

    [Fact]
    public void StopHaltsTheCarScoreAndPerFrameDrain()
    {
        s.wheels.FixedUp();
        FrameLoop.Run(75);
        s.wheels.Stop();
        Torque(0);
        // Fuel after 75 driving frames; from here only the timed drain is expected to lower it.
        float fuel = WheelsScriptminus.tmpHealth;
        FrameLoop.Run(75);
        Assert.Equal(1, WheelsScript.score);
        Assert.Equal(fuel - 0.017f, WheelsScriptminus.tmpHealth, 3);
    }

    [Fact]
    public void MoveBackReverses()
    {
        s.wheels.MoveBack();
        Torque(-400);
    }

    [Fact]
    public void TiltSteersTheFrontWheels()
    {
        Input.acceleration = new Vector3(0.5f, 0, 0);
        FrameLoop.Run(1);
        Assert.Equal(new[] { 22.5f, 22.5f, 0, 0 }, System.Array.ConvertAll(s.wheels.wheelColliders, w => w.steerAngle));
    }

    [Fact]
    public void FuelDrainsOverTimeAndEmptyEndsTheRun()
    {
        // The constructor's frame plus 59 reaches frame 60, time 1.0 s, and drains fall at 0.001,
        // 0.076, … 0.976 s: 14 of them.
        FrameLoop.Run(59);
        Assert.Equal(1 - 0.014f, s.wheels.Healthbar.fillAmount, 4); // at 0.001 s, then every 0.075 s
        // The next drains fall near 1.051 s (frame 64) and 1.126 s (frame 68), so five frames
        // leave about 0.0005 and five more empty the tank.
        WheelsScriptminus.tmpHealth = 0.0015f;
        FrameLoop.Run(5);
        Assert.Null(SceneManager.loaded);
        FrameLoop.Run(5);
        Assert.Equal("Game Over", SceneManager.loaded);
    }

    [Fact]
    public void TiresFollowTheWheelsAndCentreOfMassTheMarker()
    {
        for (int i = 0; i < 4; i++)
        {
            Transform wheel = s.wheels.wheelColliders[i].transform;
            Assert.Equal((wheel.position, wheel.rotation), (s.wheels.tireMeshes[i].position, s.wheels.tireMeshes[i].rotation));
        }
        Assert.Equal(s.wheels.center.localPosition, s.body.centerOfMass);
    }

    [Fact]
    public void SpeedoReadsReverseSpeed()
    {
        // This dial turns for backward velocity: -25 gives 120, while forward 25 gives 0.
        Assert.Equal(120, Needle(s.speedo.needleTex, -25));
        Rect dial = GUI.drawn.Find(d => d.tex == s.speedo.dialTex).rect;
        Assert.Equal((300, 400), (dial.x, dial.y));
        Assert.Equal(0, Needle(s.speedo.needleTex, 25));
    }

    [Fact]
    public void SpeedDialGaugeReadsForwardSpeed()
    {
        // 25 of top speed 50 gives 120; -25 gives 0 on this dial; 100 stops at the 240-degree top
        // angle.
        Assert.Equal((120, 0, 240), (Needle(s.gauge.needleTex, 25), Needle(s.gauge.needleTex, -25), Needle(s.gauge.needleTex, 100)));
    }

    [Fact]
    public void DataImplementerShowsOnlyTheChosenCarAndTrack()
    {
        // One expected row per chosen car, listing names in the order Active reports them.
        string[] shown = { "Car,CameraCar,Level1,fuel1,finish1", "Lemborghni,CameraLemborghni,Level2,fuel2,finish2", "Car2,CameraCar2,Level1,fuel1,finish1" };
        for (int i = 0; i < 4; i++)
        {
            CarSelecter.carSelected = i + 1;
            LevelSelector.levelSelected = new[] { 1, 2, 1, 0 }[i];
            FrameLoop.Run(1);
            Assert.Equal(shown[System.Math.Min(i, 2)], s.Active()); // car 4 and level 0 change nothing
        }
    }
}
