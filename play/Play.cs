// The engine player's part, which Unity does in a build of the game: it registers the four
// scenes, each built in code from the game's own classes with the fields that the inspector would
// set, runs the frames (1/30 s each) and turns typed commands into taps, swipes, the Back key and
// the ball's contacts.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Console = System.Console;
using Object = UnityEngine.Object;

/// <summary>
/// Play keeps no state of its own. The objects, input, time and scene table live in the engine's
/// static classes, and Start resets and rebuilds them, so calling Start again begins a new game.
/// </summary>
public static class Play
{
    /// <summary>
    /// Every frame advances Time by this fixed step, so "wait 1" runs 30 frames and a swipe, which
    /// takes six frames, spans 0.2 s.
    /// </summary>
    const float FrameTime = 1f / 30;
    /// <summary>
    /// Used by both the rate-us links in Boot and the share text in Menu.
    /// </summary>
    const string StorePage = "https://play.google.com/store/apps/details?id=com.examplegames.soccer.penalty.kicks";

    /// <summary>
    /// Reads commands until input ends or the game quits. Application.Quit clears isPlaying, which
    /// also cuts short any Run in progress.
    /// </summary>
    static void Main()
    {
        Start();
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    /// <summary>
    /// A new game on a fresh engine: the boot scene and one frame, then the main menu and one frame.
    /// </summary>
    public static void Start()
    {
        // Reset drops a previous game's objects, timers and input but leaves PlayerPrefs alone, so
        // saved values carry over into the new game.
        Engine.Reset();
        // A builder is not run here: it runs only when SceneManager.Apply loads its index at the
        // end of a frame.
        SceneManager.Register(0, "Boot", Boot);
        SceneManager.Register(1, "MainMenu", Menu);
        SceneManager.Register(2, "ClassicGamePlay", Classic);
        SceneManager.Register(3, "TimeAttackGamePlay", TimeAttack);
        // LoadScene only records the index. The first frame of the two applies it at its end and
        // wakes the new scripts, and the second runs their Start and first Update.
        SceneManager.LoadScene(0);
        Run(2);
        // Loading the menu destroys every root that was not kept. The Services object survives
        // because AdsManager's Awake calls DontDestroyOnLoad on it.
        SceneManager.LoadScene(1);
        Run(2);
    }

    /// <summary>
    /// One command: click OBJECT METHOD, swipe X1 Y1 X2 Y2, back, hit OBJECT, wait SECONDS, show.
    /// </summary>
    public static void Do(string line)
    {
        // Runs of spaces count as one separator. An empty or all-space line gives no words, so
        // FirstOrDefault yields null and the first case ignores it.
        var word = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        // Arguments are parsed with the invariant culture, so "0.5" works under any locale, and a
        // word that is not a number becomes NaN. Example: "swipe 540 300 540 1500" gives {540,
        // 300, 540, 1500}.
        var number = word.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
        // False if any argument failed to parse. Only swipe and wait check it, because click and
        // hit take names.
        bool numbers = !number.Any(float.IsNaN);
        // A command with the wrong word count, or a swipe or wait with a non-numeric argument,
        // fails its guard and falls to the default branch.
        switch (word.FirstOrDefault())
        {
            case null:
                break;
            case "click" when word.Length == 3:
                // A missing object is reported by Live and the message is skipped, but the frame
                // still runs.
                Live(word[1])?.SendMessage(word[2]);
                Run(1);
                break;
            case "swipe" when word.Length == 5 && numbers:
                Swipe(new Vector2(number[0], number[1]), new Vector2(number[2], number[3]));
                break;
            case "back" when word.Length == 1:
                // The key is down for exactly one frame, so Update code sees GetKeyDown once, like
                // a single press; clearing it keeps the next frames from seeing it again.
                Input.keysDown.Add(KeyCode.Escape);
                Run(1);
                Input.keysDown.Clear();
                break;
            case "hit" when word.Length == 2:
                Hit(word[1]);
                break;
            case "wait" when word.Length == 2 && numbers:
                // Seconds become whole frames by rounding: "wait 1" runs 30 frames and "wait 0.1"
                // runs 3. A negative count gives no frames, because Run's loop never starts.
                Run((int)System.Math.Round(number[0] / FrameTime));
                break;
            case "show" when word.Length == 1:
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static void Run(int frames)
    {
        // Stops as soon as the game quits, so frames after Application.Quit are never run.
        for (int i = 0; i < frames && Application.isPlaying; i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    static GameObject Live(string name)
    {
        var found = GameObject.Find(name);
        if (found == null)
        {
            // The miss is printed so a bad name shows in the output, and callers get null and must
            // check for it.
            Console.WriteLine("no live object " + name);
        }
        return found;
    }

    /// <summary>
    /// One finger from the first screen point to the second: Began, four Moved, Ended.
    /// </summary>
    static void Swipe(Vector2 from, Vector2 to)
    {
        // k runs from 0 to 5, so the finger is at from and then 20%, 40%, 60% and 80% of the way,
        // and Ended lands exactly on to. Example: swipe 540 300 540 1500 touches y = 300, 540,
        // 780, 1020, 1260, 1500.
        for (int k = 0; k <= 5; k++)
        {
            var phase = k == 0 ? TouchPhase.Began : k == 5 ? TouchPhase.Ended : TouchPhase.Moved;
            // The array is replaced, not added to, so each frame sees a single touch.
            Input.touches = new[] { new Touch { position = from + (to - from) * (k / 5f), phase = phase } };
            Run(1);
        }
        // Without this, the Ended touch would stay in Input and be read again on every later
        // frame.
        Input.touches = new Touch[0];
    }

    /// <summary>
    /// The live ball touches the object: its contact messages go to that object.
    /// </summary>
    static void Hit(string name)
    {
        var ball = GameObject.FindWithTag("Ball");
        // Both lookups run before the check, so a missing target is reported even when there is no
        // ball.
        var target = Live(name);
        if (ball == null)
        {
            Console.WriteLine("no ball in play");
        }
        else if (target != null)
        {
            // One Collision serves both the enter and the exit message, and its gameObject is the
            // ball, so the receiver sees the ball as the other party.
            var contact = new Collision { gameObject = ball };
            // Enter, trigger and exit all arrive within one frame, in that order.
            // DontRequireReceiver lets a target that implements only some of them take the rest
            // silently.
            target.SendMessage("OnCollisionEnter", contact, SendMessageOptions.DontRequireReceiver);
            target.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
            target.SendMessage("OnCollisionExit", contact, SendMessageOptions.DontRequireReceiver);
        }
        // The frame runs whatever happened above, so hit advances time by one frame even when
        // nothing was sent.
        Run(1);
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // A panel is any object whose name ends in "Panel", such as MenuPanel or QuitPanel,
        // whatever components it has.
        foreach (var panel in Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name.EndsWith("Panel")))
        {
            Console.WriteLine("panel " + panel.gameObject.name);
        }
        foreach (var text in Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine("text " + text.gameObject.name + ": " + text.text);
        }
        foreach (var icon in Object.FindObjectsOfType<Image>())
        {
            Console.WriteLine("icon " + icon.gameObject.name + ": " + icon.sprite.name);
        }
        // Positions are printed only for the keeper and the ball, taking the object FindWithTag
        // returns for each tag.
        foreach (var tag in new[] { "GoalKeeper", "Ball" })
        {
            var found = GameObject.FindWithTag(tag);
            if (found != null)
            {
                Console.WriteLine(tag + " at " + found.transform.position);
            }
        }
    }

    /// <summary>
    /// Every scene object is made here; a null parent makes it a root. An object made inactive
    /// keeps its scripts from waking, because Engine.Wake only visits objects active in the
    /// hierarchy.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Sets localPosition, so a child's position is relative to its parent and a root's is its
    /// world position.
    /// </summary>
    static GameObject Place(GameObject made, float x, float y, float z)
    {
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    /// <summary>
    /// Each label is its own child of the panel, so hiding the panel hides the label too.
    /// </summary>
    static Text Label(string name, GameObject panel, string text = "")
    {
        var label = Make(name, panel).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static AudioSource Sound(GameObject made) => made.AddComponent<AudioSource>();

    /// <summary>
    /// Returns the ShowEffects, but its object also carries an Animator and an AudioSource. Pitch
    /// fetches that AudioSource back with GetComponent to pair each effect with its sound.
    /// </summary>
    static ShowEffects Effect(string name)
    {
        var effect = Make(name);
        effect.AddComponent<Animator>();
        Sound(effect);
        return effect.AddComponent<ShowEffects>();
    }

    static void Boot()
    {
        var services = Make("Services");
        // AdsManager sizes its slot array from interstitialIds in Awake, so the ids must be in
        // place by then. One id here gives exactly one slot, index 0.
        services.AddComponent<AdsManager>().interstitialIds = new[] { "ca-app-pub-0000000000000000/0000000001" };
        services.AddComponent<Leaderboard>().leaderboard_id = "classic-best";
        var facebook = services.AddComponent<FacebookIntegration>();
        facebook.facebookTitle = "Penalty Kicks";
        facebook.description = "Three balls, one keeper: how many goals can you score?";
        facebook.iconURL = "https://example.com/penalty-kicks/icon.png";
        facebook.rateUsLink = StorePage;
        // Both social scripts get the same coinData key and a reward of 10.
        facebook.coinData = "coins";
        facebook.coinReward = 10;
        var twitter = services.AddComponent<TwitterIntegration>();
        twitter.twitterKey = "consumer-key";
        twitter.twitterSecret = "consumer-secret";
        twitter.title = "I am scoring penalties in Penalty Kicks!";
        twitter.rateUs = StorePage;
        twitter.coinData = "coins";
        twitter.coinReward = 10;
    }

    static void Menu()
    {
        var canvas = Make("Canvas");
        // The one inactive QuitPanel goes to both MainMenu and QuitOnClick, so both refer to the
        // same object.
        var quitPanel = Make("QuitPanel", canvas, active: false);
        var sound = canvas.AddComponent<ButtonHandler>();
        sound.soundson = Make("SoundOn", canvas);
        sound.soundsoff = Make("SoundOff", canvas);
        canvas.AddComponent<MainMenu>().quitpanel = quitPanel;
        var share = canvas.AddComponent<Share>();
        share.subject = "Penalty Kicks";
        share.body = "Beat my penalty record: " + StorePage;
        // RatePanel also starts inactive, and its scripts sleep until it is activated.
        share.rateuspanel = Make("RatePanel", canvas, active: false);
        canvas.AddComponent<Socialshare>();
        var totals = canvas.AddComponent<ShowHighScore>();
        totals.showhighscoretext = Label("ClassicTotal", canvas);
        totals.showtimehighscoretext = Label("TimeTotal", canvas);
        var buttonSound = Make("ButtonSound");
        Sound(buttonSound);
        buttonSound.AddComponent<Buttonpresssound>();
        Make("Quit").AddComponent<QuitOnClick>().quitpanel = quitPanel;
    }

    /// <summary>
    /// What both game modes share: the camera, the handler and its panels, BallSpawn with the
    /// ball, the net's Score with its streak effects, the ground and the "justshow" ball.
    /// </summary>
    class Pitch
    {
        /// <summary>
        /// These fields hold what Classic and TimeAttack still need to wire into their own scripts
        /// after the shared objects exist.
        /// </summary>
        public GameObject handler, menu, gameplay, pause, gameover, quit, rate, ball;
        public Text current, pauseBest, best;
        public AudioSource background, whistle;
        public BallSpawn spawn;
        public SwipeControl kicker;
        public Score score;

        public Pitch()
        {
            // The camera stands at z -1 and looks along +z, with the keeper's line at z 4.5 and
            // the net at z 5, so the pitch runs away from the camera.
            var camera = Place(Make("Main Camera", tag: "MainCamera"), 0f, 0.5f, -1f);
            camera.AddComponent<Camera>();
            camera.AddComponent<Controller>();
            handler = Make("ButtonHandler", tag: "handler");
            background = Sound(handler);
            // Every panel is a child of ButtonHandler, and only GameplayPanel starts active.
            menu = Make("MenuPanel", handler, active: false);
            gameplay = Make("GameplayPanel", handler);
            pause = Make("PausePanel", handler, active: false);
            current = Label("CurrentScore", pause);
            pauseBest = Label("PauseBest", pause);
            gameover = Make("GameOverPanel", handler, active: false);
            quit = Make("QuitPanel", handler, active: false);
            rate = Make("RatePanel", handler, active: false);
            // The ball is a prefab. BallSpawn gets it as ballprefab, and its SwipeControl is
            // passed on as the kicker.
            ball = GameObject.Prefab("Ball");
            ball.tag = "Ball";
            ball.AddComponent<Rigidbody>();
            ball.AddComponent<SphereCollider>();
            kicker = ball.AddComponent<SwipeControl>();
            var spawner = Make("BallSpawn");
            whistle = Sound(spawner);
            spawn = spawner.AddComponent<BallSpawn>();
            spawn.ballprefab = ball;
            var net = Place(Make("Net", tag: "net"), 0f, 0.5f, 5f);
            net.AddComponent<Animator>();
            Sound(net);
            score = net.AddComponent<Score>();
            score.counttext = Label("Count", gameplay, "x 0");
            best = Label("Best", gameplay);
            score.FinalScore = Label("FinalScore", gameover);
            // Each streak effect is its own root. The four audio fields below are those same
            // objects' AudioSources, so each effect stays paired with its sound.
            score.animgreateffects = Effect("Great");
            score.animawesomeeffects = Effect("Awesome");
            score.animperfecteffects = Effect("Perfect");
            score.animwoweffects = Effect("Wow");
            score.greataudio = score.animgreateffects.GetComponent<AudioSource>();
            score.awesomeaudio = score.animawesomeeffects.GetComponent<AudioSource>();
            score.perfectaudio = score.animperfecteffects.GetComponent<AudioSource>();
            score.wowaudio = score.animwoweffects.GetComponent<AudioSource>();
            // Ground gets BallGrounded but no collider, so it receives a contact only through a
            // "hit Ground" command.
            Make("Ground").AddComponent<BallGrounded>().scoreref = score;
            Make("ShowBall", tag: "justshow");
        }
    }

    static void Classic()
    {
        var pitch = new Pitch();
        // The ball sprite fills the three icons. The wasted sprite is the single object shared by
        // LeftRight, NetSides and BackCollider.
        var ball = new Sprite { name = "ball" };
        var wasted = new Sprite { name = "ballwaste" };
        // TimeAttack puts TimeAttackGameManager on the handler instead and wires the same list of
        // fields.
        var canvas = pitch.handler.AddComponent<CanvasController>();
        canvas.menupanel = pitch.menu;
        canvas.pausepanel = pitch.pause;
        canvas.gameplaypanel = pitch.gameplay;
        canvas.gameoverpanel = pitch.gameover;
        canvas.quitpanel = pitch.quit;
        canvas.rateuspanel = pitch.rate;
        canvas.backgroundaudio = pitch.background;
        canvas.whistleaudio = pitch.whistle;
        canvas.ball = pitch.ball;
        canvas.currenttext = pitch.current;
        canvas.highscoretext = pitch.pauseBest;
        canvas.scoreref = pitch.score;
        var sound = pitch.handler.AddComponent<ButtonHandler>();
        sound.soundson = Make("SoundOn", pitch.handler);
        sound.soundsoff = Make("SoundOff", pitch.handler);
        // In Classic the Best label is Score.highscoretext; TimeAttack gives the same label to
        // timehighscoretext instead.
        pitch.score.highscoretext = pitch.best;

        var keeper = Place(Make("GoalKeeper", tag: "GoalKeeper"), 0f, 0.3f, 4.5f);
        Sound(keeper);
        var saves = keeper.AddComponent<LeftRight>();
        // Range(1, 3) yields 1, 2 and 3, so this makes three icons, Ball1 to Ball3, under
        // GameplayPanel.
        saves.ballsleft = Enumerable.Range(1, 3).Select(i => Make("Ball" + i, pitch.gameplay).AddComponent<Image>()).ToArray();
        foreach (var icon in saves.ballsleft)
        {
            icon.sprite = ball;
        }
        saves.ballswaste = wasted;
        saves.animooopseffects = Effect("Oops");
        saves.scoreref = pitch.score;
        // Each end sits 1.5 to one side of the keeper, at the keeper's own y and z.
        saves.p1 = Place(Make("RightEnd"), 1.5f, 0.3f, 4.5f).transform;
        saves.p2 = Place(Make("LeftEnd"), -1.5f, 0.3f, 4.5f).transform;
        saves.allowpickup = true;
        saves.swipecontroler = pitch.kicker;
        // The same SwipeControl from the ball prefab goes to LeftRight, KeeperMovement and
        // BackCollider.
        keeper.AddComponent<KeeperMovement>().swipe = pitch.kicker;

        // One Oh effect is shared by the side net and the back collider.
        var oh = Effect("Oh");
        var side = Make("SideNet");
        Sound(side);
        var sideNet = side.AddComponent<NetSides>();
        sideNet.ballswaste = wasted;
        sideNet.animoheffects = oh;
        sideNet.scoreref = pitch.score;
        var back = Make("BackCollider");
        Sound(back);
        var backCollider = back.AddComponent<BackCollider>();
        backCollider.ballswaste = wasted;
        backCollider.animoheffects = oh;
        backCollider.scoreref = pitch.score;
        backCollider.swipecontroler = pitch.kicker;

        // ImageEffects reuses Score's four ShowEffects and their objects rather than making new
        // ones.
        var streak = Make("Streak").AddComponent<ImageEffects>();
        streak.scoreref = pitch.score;
        streak.animgreateffects = pitch.score.animgreateffects;
        streak.animawesomeeffects = pitch.score.animawesomeeffects;
        streak.animperfecteffects = pitch.score.animperfecteffects;
        streak.animwoweffects = pitch.score.animwoweffects;
        streak.great = streak.animgreateffects.gameObject;
        streak.awesome = streak.animawesomeeffects.gameObject;
        streak.perfect = streak.animperfecteffects.gameObject;
        streak.wow = streak.animwoweffects.gameObject;

        // The pickup prefab's collider is a trigger. Only the Classic builder sets pickupprefab,
        // while TimeAttack sets targetprefab.
        var pickup = GameObject.Prefab("Pickup");
        pickup.AddComponent<SphereCollider>().isTrigger = true;
        Sound(pickup);
        pickup.AddComponent<BallsPickUp>().ballspickup = new Sprite { name = "ballpickup" };
        pitch.spawn.pickupprefab = pickup;
    }

    static void TimeAttack()
    {
        var pitch = new Pitch();
        var manager = pitch.handler.AddComponent<TimeAttackGameManager>();
        manager.menupanel = pitch.menu;
        manager.pausepanel = pitch.pause;
        manager.gameplaypanel = pitch.gameplay;
        manager.gameoverpanel = pitch.gameover;
        manager.quitpanel = pitch.quit;
        manager.rateuspanel = pitch.rate;
        manager.backgroundaudio = pitch.background;
        manager.whistleaudio = pitch.whistle;
        manager.ball = pitch.ball;
        manager.currenttext = pitch.current;
        manager.highscoretext = pitch.pauseBest;
        manager.scoreref = pitch.score;
        manager.timeText = Label("Time", pitch.gameplay);
        // TimeUpPanel starts inactive under the handler, and its Animator becomes timeupanim.
        manager.timeuppanel = Make("TimeUpPanel", pitch.handler, active: false);
        manager.timeupanim = manager.timeuppanel.AddComponent<Animator>();
        pitch.score.timehighscoretext = pitch.best;

        // One TargetSet is a prefab for BallSpawn to copy and the other is placed live in the
        // scene at (0, 0.45, 4.6). Both share the same kicker.
        pitch.spawn.targetprefab = Target(GameObject.Prefab("TargetSet"), pitch.kicker);
        Target(Place(Make("TargetSet"), 0f, 0.45f, 4.6f), pitch.kicker);
    }

    /// <summary>
    /// The target, tagged "target": the board that a ball breaks, its two pieces and the
    /// explosion that pushes them apart.
    /// </summary>
    static GameObject Target(GameObject set, SwipeControl kicker)
    {
        set.tag = "target";
        var board = Make("Target", set);
        board.AddComponent<SphereCollider>().isTrigger = true;
        board.AddComponent<Animator>();
        var hit = board.AddComponent<TargetHit>();
        hit.targetbreak = Sound(board);
        hit.swipecontroler = kicker;
        // The explosion starts inactive, like both pieces. p holds the two pieces first and the
        // explosion last.
        var explosion = Make("Explosion", set, active: false);
        explosion.AddComponent<ExplosionForce>();
        hit.p = new[] { Piece("Piece1", set, -0.3f, 0.1f), Piece("Piece2", set, 1.1f, -0.2f), explosion };
        return set;
    }

    static GameObject Piece(string name, GameObject set, float x, float y)
    {
        // The position is relative to the set. The engine moves each piece every frame by its
        // Rigidbody2D velocity.
        var piece = Place(Make(name, set, active: false), x, y, 0f);
        piece.AddComponent<Rigidbody2D>();
        piece.AddComponent<SphereCollider>();
        piece.AddComponent<Destroy>();
        return piece;
    }
}
