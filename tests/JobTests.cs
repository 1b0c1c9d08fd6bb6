/*
 * Tests for six scenes ("paddle", "car", "boat", "drift", "sling" and "brawl"), each driven
 * through the same scripted host. Each test class names its scene to the base constructor, which
 * calls Example.Start; xUnit builds a new class instance for every test, so every test begins from
 * a freshly started scene. Play joins text commands with newlines and passes them to Example.Run
 * as one script; commands used here are frames, send, axis, press, release and mouse. Objects are
 * looked up by name in Host.objects, and the asserts read their components after the script has
 * run. The expected numbers treat one frame as a 0.02-second step, so 50 frames make one second.
 */
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

// The host's loop is one static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base for the scene test classes: the constructor starts the scene, and the static helpers run
/// scripts against it and read back what they produced.
/// </summary>
public abstract class SceneTests
{
    protected SceneTests(string scene) => Example.Start(scene);

    /// <summary>
    /// Each string becomes one script line, so a single call can combine input changes and frame
    /// advances in order.
    /// </summary>
    protected static void Play(params string[] commands) => Example.Run(new StringReader(string.Join("\n", commands)));

    /// <summary>
    /// Returns the first object whose name matches exactly; tests that reload a scene call it again
    /// to get the new instance.
    /// </summary>
    protected static GameObject Find(string name) => Host.objects.Find(o => o.name == name);

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    /// <summary>
    /// Compares each axis to three decimal places, so small floating-point drift in physics or
    /// camera maths still passes.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }
}

public class PaddleTests : SceneTests
{
    public PaddleTests() : base("paddle") { }

    /// <summary>
    /// Each hit is a separate script that sends the collision message from Paddle to Ball without
    /// advancing a frame, so the effects pile up before the next frame runs.
    /// </summary>
    static void Hits(int count)
    {
        for (int i = 0; i < count; i++) Play("send Ball OnCollisionEnter2D Paddle");
    }

    static float Speed => Get<Rigidbody2D>("Ball").velocity.magnitude;

    /// <summary>
    /// Checks the stage number and the four sprites, each named as the lowercased object name plus
    /// the stage, e.g. "paddle2" at stage 2.
    /// </summary>
    static void Stage(int stage)
    {
        Assert.Equal(stage, Get<SpriteController>("Game").gameStage);
        foreach (string name in new[] { "Ball", "Paddle", "Background", "Circle" })
        {
            Assert.Equal(name.ToLower() + stage, Get<SpriteRenderer>(name).sprite.name);
        }
    }

    [Fact]
    public void P1_TheBallLaunchesAndEveryHitSoundsAndScores()
    {
        // The launch happens during the first frame, and the speed starts at 3.
        Play("frames 1");
        Assert.Equal(3, Speed, 3);
        // The sound is checked only after a frame has run, not right after the collision messages.
        Assert.False(Get<AudioSource>("Ball").isPlaying);
        Hits(2);
        Play("frames 1");
        Assert.True(Get<AudioSource>("Ball").isPlaying);
        Assert.Equal("2", Get<TextMeshProUGUI>("ScoreText").text);
        // Two hits raise the speed from 3 by 0.2 each to 3.4, and the score text counts the hits.
        Assert.Equal(3.4f, Speed, 3);
    }

    [Fact]
    public void P2_ThePaddleTurnsWithMouseXTimesSensitivity()
    {
        // 9 degrees after two frames at axis 1.5 works out to 4.5 degrees per frame.
        Play("axis 1.5 Mouse X", "frames 2");
        Assert.Equal(9, Find("Paddle").transform.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void P3_ScoresOf10And20And35EachMoveTheStageOn()
    {
        Play("frames 1");
        Stage(0);
        // Cumulative scores: 10 moves to stage 1; the single hits step through 11 and 21 first, so
        // the check after 10+1+9=20 and 20+1+14=35 shows the move comes from reaching those
        // scores.
        Hits(10);
        Play("frames 1");
        Stage(1);
        Hits(1);
        Play("frames 1");
        Hits(9);
        Play("frames 1");
        Stage(2);
        Hits(1);
        Play("frames 1");
        Hits(14);
        Play("frames 1");
        Stage(3);
    }

    [Fact]
    public void P4_TheInstructionsFadeOnceTheScoreReaches5()
    {
        Play("frames 1");
        Hits(4);
        Play("frames 10");
        TextMeshProUGUI instructions = Get<TextMeshProUGUI>("Instructions");
        // At score 4 the instructions are still fully opaque, and the green of 222/255 is checked
        // in the same state.
        Assert.Equal(222 / 255f, instructions.color.g, 4);
        Assert.Equal(1, instructions.color.a, 4);
        Hits(1);
        Play("frames 10");
        // After the fifth hit, alpha falls from 255 to 245 in 255ths over the ten frames, one step
        // per frame.
        Assert.Equal(245 / 255f, instructions.color.a, 4);
    }

    [Fact]
    public void P5_AHitShakesTheCameraAndItSettlesBack()
    {
        Play("frames 1");
        Hits(1);
        Play("frames 1");
        // The camera sits at (0,0,-10) at rest; one frame after a hit it is off that point, and
        // one frame later it is back.
        Assert.NotEqual(0, Vector3.Distance(new Vector3(0, 0, -10), Find("Main Camera").transform.position));
        Play("frames 1");
        Near(new Vector3(0, 0, -10), Find("Main Camera").transform.position);
    }

    [Fact]
    public void P6_LosingTheBallShowsGameOverAndAKeyReloads()
    {
        // With no hits the ball is lost within 100 frames, which ends the game.
        Play("frames 100");
        Assert.False(Find("Ball").activeSelf);
        Assert.True(Find("GameOverText").activeSelf);
        // Space after game over reloads the scene, so Find returns the reloaded objects, and the
        // game must not have quit.
        Play("press Space", "frames 1");
        Assert.True(Find("Ball").activeSelf);
        Assert.False(Find("GameOverText").activeSelf);
        Assert.False(Host.hasQuit);
    }

    [Fact]
    public void EscapeUnlocksTheCursorAndQuitsOnlyAfterGameOver()
    {
        // Escape stays held because it is never released; before game over it only unlocks the
        // cursor.
        Play("frames 1", "press Escape", "frames 1");
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.False(Host.hasQuit);
        // The same held Escape quits once the game-over state is reached.
        Play("frames 100");
        Assert.True(Host.hasQuit);
        Assert.False(Find("Ball").activeSelf);
    }

    [Fact]
    public void TheFiftyFirstHitAddsNoSpeed()
    {
        Play("frames 1");
        Hits(50);
        // Fifty hits give 3 + 50 × 0.2 = 13, and the next hit leaves the speed at 13.
        Assert.Equal(13, Speed, 3);
        Hits(1);
        Assert.Equal(13, Speed, 3);
    }

    [Fact]
    public void AScoreOf10MovesTheStageOnceHoweverManyFramesItLasts()
    {
        Play("frames 1");
        Hits(10);
        // Twenty more frames at score 10 still leave stage 1, not a further stage.
        Play("frames 20");
        Stage(1);
    }
}

public class CarTests : SceneTests
{
    public CarTests() : base("car") { }

    static Rigidbody Car => Get<Rigidbody>("Car");

    [Fact]
    public void C1_TheCountdownRunsToGoThenLaunchesAndClears()
    {
        TextMeshProUGUI label = Get<TextMeshProUGUI>("Countdown");
        // Each later label appears after 50 more frames (one second), so "1" shows after 1 + 200
        // frames.
        Play("frames 1");
        Assert.Equal("5", label.text);
        foreach (string number in new[] { "4", "3", "2", "1" })
        {
            Play("frames 50");
            Assert.Equal(number, label.text);
        }
        Assert.False(Get<CountdownController>("Countdown").timeUp);
        // Until the countdown ends the car has no forward speed.
        Assert.Equal(0, Car.velocity.z);
        // Frame 251 shows "GO!", sets timeUp and gives the car a speed of 10 along z.
        Play("frames 50");
        Assert.Equal("GO!", label.text);
        Assert.True(Get<CountdownController>("Countdown").timeUp);
        Assert.Equal(10, Car.velocity.z, 3);
        Play("frames 50");
        Assert.Equal("", label.text);
    }

    [Fact]
    public void C2_TheChargedLaunchDrivesTheCarThatTheMouseSteersAndRReloads()
    {
        // Ten frames of scroll input charge the launch, and 10 + 241 = 251 frames reach the
        // launch, which then gives 16 instead of 10.
        Play("axis 0.5 Mouse ScrollWheel", "frames 10", "axis 0 Mouse ScrollWheel", "frames 241");
        Assert.Equal(16, Car.velocity.z, 3);
        Play("frames 1");
        // The frame after launch adds 16 × 0.02 = 0.32 to the forward speed; the frame after that
        // adds less.
        Assert.Equal(16 * 0.02f, Car.velocity.z - 16, 3);
        float before = Car.velocity.z;
        Play("frames 1");
        Assert.True(Car.velocity.z - before < 16 * 0.02f);
        Play("press Mouse0", "frames 2");
        // Holding the left button for two frames turns the car to 30 degrees, and its velocity
        // then has a positive x part.
        Assert.Equal(30, Find("Car").transform.rotation.eulerAngles.y, 3);
        Assert.True(Car.velocity.x > 0);
        Play("release Mouse0", "press Mouse1", "frames 1");
        // The right button turns it the other way, to 330 degrees, which is -30.
        Assert.Equal(330, Find("Car").transform.rotation.eulerAngles.y, 3);
        GameObject car = Find("Car");
        Play("press R", "frames 1");
        // R reloads the scene, so the car found afterwards is a different object.
        Assert.NotSame(car, Find("Car"));
    }

    [Fact]
    public void C3_TheCameraKeepsItsOffsetToTheCar()
    {
        Play("frames 300");
        Assert.True(Find("Car").transform.position.z > 5);
        // After 300 frames the camera stays at the car's position plus (0, 3, -8).
        Near(Find("Car").transform.position + new Vector3(0, 3, -8), Find("Main Camera").transform.position);
    }

    [Fact]
    public void C4_HittingTheWallWithAKeyHeldReloads()
    {
        GameObject car = Find("Car");
        // A wall hit with no key held keeps the same car.
        Play("frames 1", "send Wall OnCollisionEnter Car", "frames 1");
        Assert.Same(car, Find("Car"));
        // W stays held, so the next wall hit reloads the scene.
        Play("press W", "send Wall OnCollisionEnter Car", "frames 1");
        Assert.NotSame(car, Find("Car"));
    }
}

public class BoatTests : SceneTests
{
    public BoatTests() : base("boat") { }

    static Vector3 Velocity => Get<Rigidbody>("Boat").velocity;

    [Fact]
    public void B1_TheWaterPushesUpWhatStaysInIt()
    {
        Play("frames 1");
        // dry is one frame of floater force against gravity, with no water contact.
        float dry = Velocity.y;
        Play("send Water OnTriggerStay Boat", "frames 1");
        // The second frame adds the same dry change again, so what is left beyond 2 × dry is the
        // water's push of 12 over one 0.02 step.
        Assert.Equal(12 * 0.02f, Velocity.y - 2 * dry, 4);
    }

    [Fact]
    public void B2_TheFloaterPushesUpByItsForce()
    {
        Play("frames 1");
        // One step of the floater's upward 5 against gravity's 9.81, over 0.02 seconds.
        Assert.Equal((5 - 9.81f) * 0.02f, Velocity.y, 4);
    }

    [Fact]
    public void B3_HoldingTheButtonOverTheWaterPushesTheBoatAway()
    {
        // With the pointer over the water but no button down, the boat gets no push.
        Play("mouse 400 200", "frames 2");
        Assert.Equal(0, Velocity.z);
        Play("press Mouse0", "frames 2");
        Assert.True(Velocity.z > 0);
        // The push is straight along z, with nothing along x.
        Assert.Equal(0, Velocity.x, 4);
    }
}

public class DriftTests : SceneTests
{
    public DriftTests() : base("drift") { }

    static TwoDeeCarController Car => Get<TwoDeeCarController>("Car");

    static Vector2 Velocity => Get<Rigidbody2D>("Car").velocity;

    [Fact]
    public void D1_TheStartCountdownFreezesTimeAndHidesItsPanel()
    {
        // W is held through the countdown but the car stays still; time is frozen while the labels
        // still count down.
        Play("press W", "frames 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("3", Get<TextMeshProUGUI>("Countdown").text);
        Play("frames 50");
        Assert.Equal("2", Get<TextMeshProUGUI>("Countdown").text);
        Play("frames 50");
        Assert.Equal("1", Get<TextMeshProUGUI>("Countdown").text);
        Assert.Equal(0, Velocity.magnitude);
        Play("frames 50");
        // 1 + 150 frames end the countdown, restore a timeScale of 1 and hide all four panel
        // objects.
        Assert.Equal(1, Time.timeScale);
        foreach (string name in new[] { "CountdownBackground", "Countdown", "CountdownExplainer", "CountdownTip" })
        {
            Assert.False(Find(name).activeSelf);
        }
    }

    [Fact]
    public void D2_ThrottleReverseAndSteeringDriveTheCarIntoADrift()
    {
        // 151 frames clear the countdown; S then reverses the car along negative y.
        Play("frames 151", "press S", "frames 10");
        Assert.True(Velocity.y < 0);
        Play("release S", "press W", "frames 100");
        Assert.True(Velocity.y > 5);
        Assert.False(Car.isPlayerDrifting);
        Assert.False(Car.DriftParticles1.isPlaying);
        Assert.Equal("Lap: 0", Get<TextMeshProUGUI>("LapCounter").text);
        // Full steering at speed turns the car and starts the drift state and both particle
        // systems.
        Play("axis 1 Horizontal", "frames 25");
        Assert.NotEqual(0, Find("Car").transform.rotation.eulerAngles.z);
        Assert.True(Car.isPlayerDrifting);
        Assert.True(Car.DriftParticles1.isPlaying);
        Assert.True(Car.DriftParticles2.isPlaying);
    }

    [Fact]
    public void D3_ALapCountsWhenTheFinishFollowsTheHalfwayLine()
    {
        // The halfway line comes before the finish line, so one lap is counted.
        Play("frames 1", "send HalfwayLine OnTriggerEnter2D Car", "send FinishLine OnTriggerEnter2D Car", "frames 1");
        Assert.Equal("Lap: 1", Get<TextMeshProUGUI>("LapCounter").text);
    }

    [Fact]
    public void D4_TheTimerRunsOutIntoGameOverAndTheGasReloads()
    {
        // 151 countdown frames plus 50 frames of running time take the timer from 10 to 9.00.
        Play("frames 201");
        Assert.Equal("9.00", Get<TextMeshProUGUI>("TimerText").text);
        // 460 more frames exceed the 9 seconds left, so the timer reads zero and game over shows.
        Play("frames 460");
        Assert.Equal(".00", Get<TextMeshProUGUI>("TimerText").text);
        Assert.True(Find("RestartBackground").activeSelf);
        Assert.True(Find("GameOverText").activeSelf);
        // A complete lap after game over is not counted.
        Play("send HalfwayLine OnTriggerEnter2D Car", "send FinishLine OnTriggerEnter2D Car", "frames 1");
        Assert.Equal(0, Car.lapCount);
        GameObject car = Find("Car");
        // W after game over reloads the scene and the timer starts again at 10.
        Play("press W", "frames 1");
        Assert.NotSame(car, Find("Car"));
        Assert.Equal(10, Get<Timer>("Timer").timeLeft);
    }

    [Fact]
    public void D5_TheGameOverTextSaysHowManyLapsWereMade()
    {
        // The lap is made right after the countdown, and 520 frames outlast the 10-second timer.
        Play("frames 151", "send HalfwayLine OnTriggerEnter2D Car", "send FinishLine OnTriggerEnter2D Car", "frames 520");
        Assert.Equal("You made 1 laps!\nHit the gas to try again!", Get<TextMeshProUGUI>("GameOverText").text);
    }

    [Fact]
    public void TheFinishLineAloneCountsNoLap()
    {
        // The finish line before the halfway line counts nothing, even when the halfway line
        // follows.
        Play("frames 1", "send FinishLine OnTriggerEnter2D Car", "send HalfwayLine OnTriggerEnter2D Car", "frames 1");
        Assert.Equal(0, Car.lapCount);
    }

    [Fact]
    public void TheTimerStandsStillWhileTheCarDrifts()
    {
        // Same setup as D2, which makes the car drift; during a drifting frame timeLeft does not
        // change.
        Play("frames 151", "press W", "frames 100", "axis 1 Horizontal", "frames 25");
        Assert.True(Car.isPlayerDrifting);
        float timeLeft = Get<Timer>("Timer").timeLeft;
        Play("frames 1");
        Assert.Equal(timeLeft, Get<Timer>("Timer").timeLeft);
    }
}

public class SlingTests : SceneTests
{
    public SlingTests() : base("sling") { }

    static Rigidbody2D Ball => Get<Rigidbody2D>("Ball");

    [Fact]
    public void S1_DraggingAndLettingGoFlingsTheBallTheOtherWay()
    {
        // While the button is held, the ball has drag 5 and gravity scale 0.
        Play("frames 1", "mouse 400 300", "press Mouse0", "frames 1");
        Assert.Equal(5, Ball.drag);
        Assert.Equal(0, Ball.gravityScale);
        Play("mouse 500 300", "release Mouse0", "frames 2");
        // A 100-pixel drag to the right is 5/3 world units, as S2's line end shows; the expected
        // speed scales that by 100 and one 0.02 step, with the sign flipped.
        Assert.Equal(-100 * (5 / 3f) * 0.02f, Ball.velocity.x, 3);
        Assert.Equal(0, Ball.drag);
        Assert.Equal(1, Ball.gravityScale);
    }

    [Fact]
    public void ARightClickCancelsTheFlingAndRestoresDragAndGravity()
    {
        // A right click while dragging puts drag and gravity back to 0 and 1 at once.
        Play("frames 1", "mouse 400 300", "press Mouse0", "frames 1", "press Mouse1", "frames 1");
        Assert.Equal(0, Ball.drag);
        Assert.Equal(1, Ball.gravityScale);
        Play("release Mouse1", "mouse 500 300", "release Mouse0", "frames 2");
        // Releasing the left button after the cancel flings nothing.
        Assert.Equal(0, Ball.velocity.x);
    }

    [Fact]
    public void S2_TheDragLineFollowsThePressAndHidesOnReleaseOrRightClick()
    {
        Play("frames 1", "mouse 400 300", "press Mouse0", "frames 1", "mouse 500 300", "frames 1");
        LineRenderer line = Get<LineRenderer>("Indicator");
        Assert.True(line.enabled);
        // The line starts at the origin and ends where the drag points; 100 pixels equals 5/3
        // units.
        Near(Vector3.zero, line.GetPosition(0));
        Near(new Vector3(5 / 3f, 0, 0), line.GetPosition(1));
        Play("release Mouse0", "frames 1");
        Assert.False(line.enabled);
        Play("press Mouse0", "frames 2");
        Assert.True(line.enabled);
        Play("press Mouse1", "frames 1");
        Assert.False(line.enabled);
    }

    [Fact]
    public void S3_TheColourPickupSpinsAndRecoloursThePlayer()
    {
        Play("frames 1");
        // The pickup spins 8 degrees per frame; S4 checks 16 after two frames.
        Assert.Equal(8, Find("ColourPickup").transform.rotation.eulerAngles.z, 3);
        Play("send ColourPickup OnTriggerEnter2D Ball");
        Assert.Equal(Color.red, Get<SpriteRenderer>("Ball").color);
        // The trail is given the pickup's own gradient object, not a copy with the same values.
        Assert.Same(Get<ColourChangerScript>("ColourPickup").colour, Get<TrailRenderer>("Ball").colorGradient);
    }

    [Fact]
    public void S4_TheShapePickupSpins()
    {
        Play("frames 2");
        Assert.Equal(16, Find("ShapePickup").transform.rotation.eulerAngles.z, 3);
    }
}

public class BrawlTests : SceneTests
{
    public BrawlTests() : base("brawl") { }

    static Vector3 Position(string name) => Find(name).transform.position;

    static Vector2 Velocity(string name) => Get<Rigidbody2D>(name).velocity;

    [Fact]
    public void F1_ThePlayerMovesAndJumpsWhileOnTheGround()
    {
        Play("axis 1 Horizontal", "frames 10");
        // The Horizontal axis moves the player to x = 1 in ten frames.
        Assert.Equal(1, Position("Player").x, 3);
        // The stay message marks the player as grounded, so Space makes it jump.
        Play("send GroundCheck OnTriggerStay2D Ground", "press Space", "frames 1");
        Assert.True(Velocity("Player").y > 0);
    }

    [Fact]
    public void ThePlatformerDoesNotJumpOffTheGround()
    {
        Play("frames 1", "send GroundCheck OnTriggerStay2D Ground", "send GroundCheck OnTriggerExit2D Ground", "press Space", "frames 1");
        // The exit message clears the grounded state, so Space does nothing and the player keeps
        // falling.
        Assert.True(Velocity("Player").y < 0);
    }

    [Fact]
    public void F2_TheBirdMovesJumpsAndPunchesWithTheRightStick()
    {
        Play("axis 1 Horizontal", "frames 10");
        // The same Horizontal axis also moves the bird, to x = 4 in ten frames.
        Assert.Equal(4, Position("Bird").x, 3);
        Play("press W", "frames 1");
        Assert.True(Velocity("Bird").y > 0);
        Play("axis 1 VerticalRight", "frames 1");
        // Full VerticalRight puts the fist at the bird plus (1, 2) and gives it a y speed of -2,
        // which counts as the punch.
        Near(Position("Bird") + new Vector3(1, 2, 0), Position("Fist"));
        Assert.Equal(-2, Velocity("Fist").y, 3);
    }

    [Fact]
    public void ADiagonalStickMovesTheFistWithoutAPunch()
    {
        Play("frames 1", "axis 0.7 HorizontalRight", "axis 0.7 VerticalRight", "frames 1");
        // A diagonal 0.7 on both right-stick axes places the fist at the bird plus (1.7, 1.7) but
        // does not punch, so the fist does not move.
        Near(Position("Bird") + new Vector3(1.7f, 1.7f, 0), Position("Fist"));
        Assert.Equal(0, Velocity("Fist").magnitude);
    }
}
