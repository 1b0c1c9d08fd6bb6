// The engine's part for the scripts in src/: sets up one scene in code, as the Unity editor would,
// then carries out the commands read from standard input, one a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public static class Example
{
    /// <summary>
    /// args[0] must be a key of Scenes, such as "paddle" or "drift". With no argument, the index
    /// throws before anything runs.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args[0]);
        Run(Console.In);
    }

    public static void Start(string scene)
    {
        // Every builder is stored under the one name "SampleScene". A script that reloads the
        // active scene by the name SceneManager reports therefore gets the same builder again. An
        // unknown scene name throws KeyNotFoundException here.
        Host.scenes["SampleScene"] = Scenes[scene];
        // Host.Start resets input, time scale and frame count, then clears the object list before
        // building. Calling Start again throws away everything the previous scene made.
        Host.Start("SampleScene");
    }

    /// <summary>
    /// Reads until the reader ends or a script calls Application.Quit, which sets Host.hasQuit. A
    /// malformed number or key name throws and ends the whole run.
    /// </summary>
    public static void Run(TextReader commands)
    {
        string line;
        while (!Host.hasQuit && (line = commands.ReadLine()) != null)
        {
            // Splitting drops empty words, so leading spaces and runs of spaces between words
            // change nothing.
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines whose first word starts with # are comments in the command
            // script.
            if (word.Length == 0 || word[0].StartsWith("#")) continue;
            // Everything after the command word, rejoined with single spaces, so object names such
            // as "Main Camera" survive the split.
            string rest = string.Join(" ", word.Skip(1));
            switch (word[0])
            {
                // Key names must match KeyCode exactly, such as "Space" or "Mouse0". A press
                // counts as held until released. It counts as just pressed only until the end of
                // the next frame, when Host clears that set.
                case "press": Host.Press(Enum.Parse<KeyCode>(rest)); break;
                case "release": Host.Release(Enum.Parse<KeyCode>(rest)); break;
                // The value comes before the axis name so that the name may hold spaces. For
                // example, "axis -1 Horizontal" sets Horizontal to -1 until it is set again.
                case "axis": Host.SetAxis(string.Join(" ", word.Skip(2)), float.Parse(word[1])); break;
                // Screen coordinates in pixels. The stub camera maps (400, 300) to the middle of
                // an 800 x 600 screen.
                case "mouse": Host.SetMouse(float.Parse(word[1]), float.Parse(word[2])); break;
                // Runs n frames, stopping early once a script quits; a count of zero or less runs
                // none. Each frame is 0.02 seconds of game time, so "frames 50" is one second at
                // time scale 1.
                case "frames": for (int i = int.Parse(rest); i > 0 && !Host.hasQuit; i--) Host.Frame(); break;
                // Word positions are fixed here, so neither object name may contain a space. For
                // example, "send Ball OnCollisionEnter2D Paddle" tells Ball's scripts that Ball
                // touched Paddle.
                case "send": Send(Find(word[1]), word[2], Find(word[3])); break;
                // The name may contain spaces, since it is the whole rest of the line.
                case "show": Console.WriteLine(Show(Find(rest))); break;
                // The exception leaves Run, so no later command is carried out.
                default: throw new ArgumentException("unknown command: " + line);
            }
        }
    }

    /// <summary>
    /// Unlike GameObject.Find, this also finds inactive objects, so hidden UI can still be shown.
    /// The first object with that name wins, and a missing name gives null.
    /// </summary>
    static GameObject Find(string name) => Host.objects.Find(o => o.name == name);

    // The contact that physics would report to target about other's collider.
    static void Send(GameObject target, string message, GameObject other)
    {
        // A message name ending in "2D" takes other's Collider2D; any other name takes its 3D
        // Collider. Either is null when other has none of that kind.
        object about = message.EndsWith("2D") ? other.GetComponent<Collider2D>() : other.GetComponent<Collider>();
        // Collision messages carry a Collision or Collision2D wrapping that collider, while
        // trigger messages carry the collider itself, matching the argument each kind of handler
        // takes.
        if (message.StartsWith("OnCollision"))
        {
            about = message.EndsWith("2D") ? new Collision2D { collider = (Collider2D)about } : new Collision { collider = (Collider)about };
        }
        // Nothing happens if target is inactive. Otherwise the method is called on each
        // MonoBehaviour of target that has one by that name, enabled or not.
        target.SendMessage(message, about);
    }

    /// <summary>
    /// Adds one part for each component kind found. The car scene's wall, for example, gives "Wall:
    /// active at (0.00, 0.00, 20.00) turned (0.00, 0.00, 0.00)".
    /// </summary>
    static string Show(GameObject o)
    {
        // Rotation is shown as Euler angles from 0 up to 360 degrees, so a turn of -90 about z
        // reads as 270.
        string line = $"{o.name}: {(o.activeSelf ? "active" : "inactive")} at {o.transform.position} turned {o.transform.rotation.eulerAngles}";
        if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body2D) line += $" moving {body2D.velocity}";
        if (o.GetComponent<Rigidbody>() is Rigidbody body) line += $" moving {body.velocity}";
        // Newlines in the text are written as \n, so each show command prints exactly one line.
        if (o.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text) line += $" text \"{text.text.Replace("\n", "\\n")}\" {text.color}";
        // A renderer with no sprite prints an empty name rather than failing.
        if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) line += $" sprite {sprite.sprite?.name} {sprite.color}";
        if (o.GetComponent<LineRenderer>() is LineRenderer drawn)
        {
            // Lists every point in order. A line with two points gives, for example, " line shown
            // (0.00, 0.00, 0.00) (1.00, 2.00, 0.00)".
            line += $" line {(drawn.enabled ? "shown" : "hidden")} " + string.Join(" ", Enumerable.Range(0, drawn.positionCount).Select(drawn.GetPosition));
        }
        // The property pattern is false for a missing component, so only a source that has been
        // played adds the note.
        if (o.GetComponent<AudioSource>() is { isPlaying: true }) line += " sound playing";
        if (o.GetComponent<ParticleSystem>() is { isPlaying: true }) line += " particles playing";
        return line;
    }

    /// <summary>
    /// The GameObject constructor registers the object in Host.objects, so every object made here
    /// belongs to the scene being loaded.
    /// </summary>
    static GameObject New(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// Four sprites named after the set, so "ball" gives ball0 to ball3, and show reveals which one
    /// a script picked.
    /// </summary>
    static Sprite[] Placeholders(string name) => Enumerable.Range(0, 4).Select(i => new Sprite { name = name + i }).ToArray();

    // What the inspector sets in a private [SerializeField] field.
    static void Serialized(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>
    /// Each builder runs inside Host.Load after the object list is cleared, and runs again on every
    /// reload. Objects and components are kept in the order added, and that is the order in which
    /// each frame phase reaches their behaviours.
    /// </summary>
    static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>
    {
        ["paddle"] = () =>
        {
            GameObject camera = New("Main Camera", 0, 0, -10);
            camera.AddComponent<Camera>();
            camera.AddComponent<ShakeBehavior>();
            GameObject ball = New("Ball");
            // No gravity, so the ball moves only as its scripts push it.
            ball.AddComponent<Rigidbody2D>().gravityScale = 0;
            AudioSource ballHit = ball.AddComponent<AudioSource>();
            SpriteRenderer rball = ball.AddComponent<SpriteRenderer>();
            BallController ballController = ball.AddComponent<BallController>();
            ballController.launchSpeed = 3;
            ballController.speedIncrease = 0.2f;
            ballController.shakeIncrease = 0.01f;
            ballController.shakeMagnitudeIncrease = 0.01f;
            // The same AudioSource that show reports as "sound playing" once Play has been called
            // on it.
            ballController.ballHit = ballHit;
            GameObject paddle = New("Paddle");
            SpriteRenderer rpaddle = paddle.AddComponent<SpriteRenderer>();
            paddle.AddComponent<Collider2D>();
            paddle.AddComponent<PaddleController>().sensitivity = 3;
            SpriteRenderer rbg = New("Background").AddComponent<SpriteRenderer>();
            SpriteRenderer rCircle = New("Circle").AddComponent<SpriteRenderer>();
            GameObject score = New("ScoreText");
            TextMeshProUGUI scoreText = score.AddComponent<TextMeshProUGUI>();
            scoreText.text = "0";
            score.AddComponent<ScoreScript>();
            TextMeshProUGUI instructionsText = New("Instructions").AddComponent<TextMeshProUGUI>();
            GameObject gameOverText = New("GameOverText");
            gameOverText.AddComponent<TextMeshProUGUI>();
            // Starts inactive. The host gives its behaviours no Awake, Start or Update, and
            // GameObject.Find skips it, until SetActive(true).
            gameOverText.SetActive(false);
            GameObject game = New("Game");
            SpriteController sprites = game.AddComponent<SpriteController>();
            sprites.rball = rball;
            sprites.rpaddle = rpaddle;
            sprites.rbg = rbg;
            sprites.rCircle = rCircle;
            // Each set holds four sprites, and show reveals by name which one a renderer holds.
            sprites.ballSprites = Placeholders("ball");
            sprites.paddleSprites = Placeholders("paddle");
            sprites.bgSprites = Placeholders("background");
            sprites.circleSprite = Placeholders("circle");
            sprites.instructionsText = instructionsText;
            sprites.scoreText = scoreText;
            GameOverScript gameOver = game.AddComponent<GameOverScript>();
            gameOver.ball = ball;
            gameOver.gameOverText = gameOverText;
            gameOver.deathRadius = 4;
        },
        ["car"] = () =>
        {
            GameObject camera = New("Main Camera", 0, 3, -8);
            camera.AddComponent<Camera>();
            CameraController follow = camera.AddComponent<CameraController>();
            GameObject car = New("Car");
            // Without gravity the car keeps its height, since nothing here collides with a ground.
            car.AddComponent<Rigidbody>().useGravity = false;
            car.AddComponent<BoxCollider>();
            CarController carController = car.AddComponent<CarController>();
            carController.speed = 10;
            carController.turningAngle = 30;
            follow.Player = car;
            GameObject countdown = New("Countdown");
            CountdownController countdownController = countdown.AddComponent<CountdownController>();
            countdownController.Countdowntext = countdown.AddComponent<TextMeshProUGUI>();
            countdownController.Countdowntext.text = "6";
            // No inspector fills the event, so it is made here. Invoking it calls
            // carController.Launch.
            countdownController.LaunchEvent = new UnityEvent();
            countdownController.LaunchEvent.AddListener(carController.Launch);
            carController.startTimer = countdown;
            // The wall sits 20 units along z, the direction a car with identity rotation faces.
            GameObject wall = New("Wall", 0, 0, 20);
            wall.AddComponent<BoxCollider>();
            wall.AddComponent<CollisionRestartScript>();
        },
        ["boat"] = () =>
        {
            GameObject camera = New("Main Camera", 0, 10, -10);
            // Turning 45 degrees about x tilts the forward axis to (0, -0.71, 0.71). From (0, 10,
            // -10), the camera's centre ray therefore passes through the origin.
            camera.transform.rotation = Quaternion.Euler(45, 0, 0);
            camera.AddComponent<Camera>();
            GameObject water = New("Water", 0, -1, 0);
            // Layer 4 is "Water" in LayerMask's names, so a raycast masked with GetMask("Water")
            // can hit this box and no other box in the scene.
            water.layer = 4;
            // Centred at y -1 with height 2, so the top face lies at y 0. A ray straight down from
            // (0, 5, 0) with range over 5 hits it at (0, 0, 0).
            water.AddComponent<BoxCollider>().size = new Vector3(40, 2, 40);
            water.AddComponent<FloatyScript>().floatForce = 12;
            GameObject boat = New("Boat");
            // Gravity is on by default, so the boat falls each fixed step unless forces counter
            // it.
            boat.AddComponent<Rigidbody>();
            boat.AddComponent<BoxCollider>();
            floater floater = boat.AddComponent<floater>();
            floater.force = 5;
            floater.offset = 6;
            PushyScript pushy = boat.AddComponent<PushyScript>();
            pushy.force = 10;
            pushy.range = 0.1f;
        },
        ["drift"] = () =>
        {
            GameObject car = New("Car");
            Rigidbody2D body = car.AddComponent<Rigidbody2D>();
            // No gravity, so the car does not fall across the plane it drives on.
            body.gravityScale = 0;
            // With drag 1, each 0.02 second step divides the velocity by 1.02. A car at 10 units a
            // second with no force on it is at about 9.8 after one step.
            body.drag = 1;
            car.AddComponent<Collider2D>();
            TwoDeeCarController player = car.AddComponent<TwoDeeCarController>();
            player.acceleration = 10;
            player.steering = 2;
            player.driftForceMulti = 1;
            player.driftThreshold = 3;
            // Two particle systems sit on the car itself. GetComponent<ParticleSystem> finds only
            // the first, so show reports just that one.
            player.DriftParticles1 = car.AddComponent<ParticleSystem>();
            player.DriftParticles2 = car.AddComponent<ParticleSystem>();
            player.LapCounter = New("LapCounter").AddComponent<TextMeshProUGUI>();
            TextMeshProUGUI timerText = New("TimerText").AddComponent<TextMeshProUGUI>();
            GameObject halfway = New("HalfwayLine");
            // playerScript is a private field, so it is set by reflection, as the inspector would
            // set it.
            Serialized(halfway.AddComponent<HalfwayLap>(), "playerScript", player);
            GameObject finish = New("FinishLine");
            Serialized(finish.AddComponent<CheckIfLap>(), "playerScript", player);
            Timer timer = New("Timer").AddComponent<Timer>();
            timer.countdownText = timerText;
            timer.timeLeft = 10;
            timer.RestartBackground = New("RestartBackground");
            timer.RestartBackground.SetActive(false);
            timer.GameOverText = New("GameOverText");
            timer.GameOverText.SetActive(false);
            // YouDidIt sits on the inactive GameOverText, so it gets no Awake or Start until that
            // object is activated.
            YouDidIt youDidIt = timer.GameOverText.AddComponent<YouDidIt>();
            youDidIt.restartText = timer.GameOverText.AddComponent<TextMeshProUGUI>();
            Serialized(youDidIt, "playerScript", player);
            timer.FinishLine = finish;
            timer.HalfWayLine = halfway;
            CountdownScript countdown = New("CountdownUI").AddComponent<CountdownScript>();
            countdown.CountdownBackground = New("CountdownBackground");
            countdown.Countdown = New("Countdown");
            countdown.Countdowntext = countdown.Countdown.AddComponent<TextMeshProUGUI>();
            countdown.Countdowntext.text = "3";
            countdown.CountdownExplainer = New("CountdownExplainer");
            countdown.CountdownTip = New("CountdownTip");
        },
        ["sling"] = () =>
        {
            // The camera is kept so it can be handed to the player's private c1 field below.
            Camera camera = New("Main Camera", 0, 0, -10).AddComponent<Camera>();
            DragIndicator indicator = New("Indicator").AddComponent<DragIndicator>();
            indicator.width = 0.1f;
            indicator.capVerts = 4;
            // These private fields get fresh empty objects, since these types hold no data.
            Serialized(indicator, "SpriteDefault", new Material());
            Serialized(indicator, "colour", new Gradient());
            Serialized(indicator, "ac", new AnimationCurve());
            GameObject ball = New("Ball");
            ball.tag = "Player";
            ball.AddComponent<Rigidbody2D>();
            ball.AddComponent<Collider2D>();
            ball.AddComponent<SpriteRenderer>();
            ball.AddComponent<TrailRenderer>();
            PlayerController player = ball.AddComponent<PlayerController>();
            Serialized(player, "c1", camera);
            player.flingForce = 100;
            player.grabbedDrag = 5;
            player.grabbedGravity = 0;
            ColourChangerScript colour = New("ColourPickup").AddComponent<ColourChangerScript>();
            colour.spriteColour = Color.red;
            colour.colour = new Gradient();
            // Added with no fields set.
            New("ShapePickup").AddComponent<ShapeChangerScript>();
        },
        ["brawl"] = () =>
        {
            GameObject player = New("Player");
            player.AddComponent<Rigidbody2D>();
            // Platformer.PlayerController is a different class from the PlayerController used in
            // the sling scene.
            Platformer.PlayerController platformer = player.AddComponent<Platformer.PlayerController>();
            platformer.speed = 5;
            platformer.jumpForce = 6;
            // The ground check object stands on its own at the origin. Objects have no parents
            // here, so it moves only if a script moves it.
            platformer.groundChecker = New("GroundCheck");
            platformer.groundChecker.AddComponent<GroundCheckScript>();
            New("Ground").AddComponent<Collider2D>();
            // The bird starts 3 units to the right of the player.
            GameObject birdObject = New("Bird", 3, 0);
            birdObject.AddComponent<Rigidbody2D>();
            BirdController bird = birdObject.AddComponent<BirdController>();
            bird.speed = 5;
            bird.jumpForce = 6;
            bird.punchForce = 2;
            bird.Fist = New("Fist", 4, 1);
            bird.rbFist = bird.Fist.AddComponent<Rigidbody2D>();
            // Only the fist floats. The player and bird keep gravity scale 1, and with no
            // collisions they fall through the ground.
            bird.rbFist.gravityScale = 0;
        },
    };
}
