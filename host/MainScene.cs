/*
 * Builds the game's scene in memory by creating named objects, attaching scripts and filling their
 * fields and event listeners, then drives it with frames and text commands. Build must run before
 * Engine.StartScene: objects made earlier are not woken on creation, so StartScene gives their
 * scripts Awake once every field is wired. Command turns one input line into a network switch, a
 * wait that runs frames, a credit grant, or a message sent by name to an active object. Display
 * reads back the non-empty Text of every active object. AnimationEvents acts as the animation
 * clips' events, giving the wheel its values and ending counter turns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FyberPlugin;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's main scene, built in code as the scene file would lay it out: every script on its
/// own object with its inspector fields and events set. Also the player's commands to it.
/// </summary>
public static class MainScene
{
    /// <summary>
    /// One frame's game time; Run(1) runs Math.Round(1 / (1/30)) = 30 frames.
    /// </summary>
    const float frame = 1f / 30;

    public static void Build()
    {
        // showLog stays false, as in a release build.
        New("Debugger").AddComponent<DebuggerLog>();
        New("Main Camera").AddComponent<Camera>();
        GameObject background = New("Background");
        background.AddComponent<SpriteRenderer>().sprite = new Sprite("background", 2, 4);
        background.AddComponent<BScaler>();
        New("Saves").AddComponent<Saves_J>();
        New("Notif").AddComponent<Notif_G>();
        GameObject sound = New("Sound");
        SoundMan soundMan = sound.AddComponent<SoundMan>();
        soundMan.source = sound.AddComponent<AudioSource>();
        soundMan.roulette = new AudioClip { name = "roulette" };

        Transform canvas = New("Canvas").transform;
        GameObject player = New("Player", canvas);
        GameObject playerKaluza = New("PlayerKaluza", canvas);
        GameObject panelOffers = New("PanelOffers", canvas);
        GameObject boostButton = New("BoostButton", canvas);
        GameObject spinOffers = New("SpinOffers", canvas);

        UiManager_O ui = New("UiManager").AddComponent<UiManager_O>();
        // UiManager_O.Awake builds its CubeState from cube, so cube has to be set before
        // StartScene wakes the scripts.
        ui.cube = player.AddComponent<SpriteRenderer>();
        // UiManager_O.Update pads clicksNeed with zeros to this many digits, one a counter: 42
        // becomes "0000042", so counter 0 shows '0' and counter 6 shows '2'.
        ui.counters = new CountertScr[7];
        Transform counters = New("Counters", canvas).transform;
        for (int i = 0; i < ui.counters.Length; i++)
        {
            GameObject counter = New("Counter" + (i + 1), counters);
            counter.AddComponent<Animator>();
            ui.counters[i] = counter.AddComponent<CountertScr>();
            ui.counters[i].txt1 = Label(counter.name + "Face1", counter.transform).gameObject;
            ui.counters[i].txt2 = Label(counter.name + "Face2", counter.transform).gameObject;
            ui.counters[i].txt3 = Label(counter.name + "Face3", counter.transform).gameObject;
            ui.counters[i].txt4 = Label(counter.name + "Face4", counter.transform).gameObject;
        }
        // Made inactive, so the popup stays hidden, out of Display and unfound by Command until
        // ShowCongr activates it.
        ui.congrText = Label("CongrAlert", canvas, null, false);
        ui.congrAlert = ui.congrText.gameObject;

        AdManager_H adManager = New("AdManager").AddComponent<AdManager_H>();
        adManager.apList = New("AplOvEventListener").AddComponent<ApLovList_S>();

        Daylik_Scr daylik = New("Daylik").AddComponent<Daylik_Scr>();
        daylik.daylikAlertText = Label("DaylikAlert", canvas, null, false);
        daylik.daylikAlert = daylik.daylikAlertText.gameObject;
        daylik.backgrAl = New("DaylikBackground", canvas, false);

        Boosters boosters = New("Boosters").AddComponent<Boosters>();
        boosters.clikText = Label("BoostTimer", boostButton.transform, null, false);
        boosters.timerClick = boosters.clikText.gameObject;
        boosters.boostEevnt = new EventInt();
        // ClickCube takes clickPower off clicksNeed, so each tap's size follows the last value
        // this event raised.
        boosters.boostEevnt.AddListener(ui.SetClickPower);

        SpinScr spin = New("Spin").AddComponent<SpinScr>();
        spin.timer = New("SpinTimer", spinOffers.transform, false);
        spin.hour = Label("SpinHour", spin.timer.transform);
        spin.minutes1 = Label("SpinMinutes1", spin.timer.transform);
        spin.minutes2 = Label("SpinMinutes2", spin.timer.transform);
        spin.seconds1 = Label("SpinSeconds1", spin.timer.transform);
        spin.seconds2 = Label("SpinSeconds2", spin.timer.transform);
        spin.lifes = Enumerable.Range(1, 3).Select(i => New("SpinLife" + i, spinOffers.transform).AddComponent<Image>()).ToArray();
        GameObject wheel = New("Roulette", spinOffers.transform);
        spin.animSpin = wheel.AddComponent<Animator>();
        RouletteScr roulette = wheel.AddComponent<RouletteScr>();
        roulette.eventStop = new UnityEventInt();
        // AnimationEvents feeds roulette.stopFunc while the wheel plays; what the wheel stops on
        // reaches SpinScr through this event.
        roulette.eventStop.AddListener(spin.CheckSpinRoulette);

        TutorialsManag_G tutorial = New("Tutorial").AddComponent<TutorialsManag_G>();
        tutorial.backgrBlack = New("TutorialBackground", canvas, false);
        tutorial.zeroTut = Label("Tutorial1", canvas, "Welcome! Count one million clicks down to win", false).gameObject;
        tutorial.firstTut = Label("Tutorial2", canvas, "Every tap on the cube takes clicks off", false).gameObject;
        tutorial.secondTut = Label("Tutorial3", canvas, "Offers give you many clicks at once", false).gameObject;
        tutorial.thirdTut = Label("Tutorial4", canvas, "Boost x2 doubles your taps for 60 seconds", false).gameObject;
        tutorial.fouthTut = Label("Tutorial5", canvas, "Spin the wheel for free clicks", false).gameObject;
        tutorial.player = player;
        tutorial.playerKaluza = playerKaluza;
        tutorial.panelOffers = panelOffers;
        tutorial.boostButton = boostButton;
        tutorial.spinOffers = spinOffers;

        RateScr_T rate = New("Rate").AddComponent<RateScr_T>();
        rate.RateUsAlert = Label("RateUsAlert", canvas, "Do you like the game? Rate us!", false).gameObject;
        // The stars are children of the alert, so activeInHierarchy shows and hides them with it.
        rate.stars = Enumerable.Range(1, 5).Select(i => New("Star" + i, rate.RateUsAlert.transform).AddComponent<Image>()).ToArray();
        rate.sorryAlert = Label("SorryAlert", canvas, "Sorry to hear that, we will do better!", false).gameObject;
        rate.blackStars = new Color(0, 0, 0);
        // Effect takes the object out of the scene, so it never updates and is only used as a
        // source for Instantiate.
        rate.happy = Effect("Happy");
        rate.heartBroke = Effect("HeartBroke");

        SetLevelScr level = New("Level").AddComponent<SetLevelScr>();
        // The marker and the levels share a parent, for their local positions to line up.
        Transform levels = New("Levels", canvas).transform;
        level.levels = Enumerable.Range(0, 4).Select(i => New("Level" + (i + 1), levels)).ToArray();
        for (int i = 0; i < level.levels.Length; i++)
        {
            // The four levels sit 200 apart: Level1 at y -300, Level2 -100, Level3 100, Level4
            // 300.
            level.levels[i].transform.localPosition = new Vector3(0, -300 + 200 * i, 0);
        }
        level.target = New("Target", levels);
        Label("TargetReward", level.target.transform);

        ToastManager_r toast = New("Toast").AddComponent<ToastManager_r>();
        toast.toastText = Label("ToastText", canvas, null, false);

        AnimationEvents animations = New("Animations").AddComponent<AnimationEvents>();
        // These share the objects Build made, so events land on the same Animator, roulette and
        // counters the game scripts use.
        animations.wheel = spin.animSpin;
        animations.roulette = roulette;
        animations.counters = ui.counters;
    }

    /// <summary>
    /// Runs frames for that much game time.
    /// </summary>
    public static void Run(float seconds)
    {
        // The count rounds to the nearest frame: Run(0.5) gives 15 frames, Run(0.01) rounds 0.3 to
        // 0 and runs none.
        for (int i = 0; i < Math.Round(seconds / frame); i++)
        {
            Engine.Frame(frame);
        }
    }

    /// <summary>
    /// One line of the player's: a tap "object method [argument]", "wait seconds",
    /// "earn ironsource|fyber credits", "offline" or "online".
    /// </summary>
    public static void Command(string line)
    {
        // Repeated spaces give no empty words; a blank line gives none, matches no branch and
        // prints nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 1 && (words[0] == "offline" || words[0] == "online"))
        {
            // Any value other than NotReachable counts as online for
            // UiManager_O.CheckInternetConnection.
            Application.internetReachability = words[0] == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        }
        else if (words.Length == 2 && words[0] == "wait")
        {
            // Invariant culture reads "0.5" the same in every locale; a word that is not a number
            // throws FormatException out of Command.
            Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
        else if (words.Length == 3 && words[0] == "earn" && words[1] == "ironsource")
        {
            IronSource.earnedCredits += int.Parse(words[2]);
        }
        else if (words.Length == 3 && words[0] == "earn" && words[1] == "fyber")
        {
            Fyber.earnedCoins += int.Parse(words[2]);
        }
        else if (words.Length == 2 || words.Length == 3)
        {
            // Find sees only active objects still in the scene, so hidden alerts and prefabs
            // answer "No active object".
            GameObject target = GameObject.Find(words[0]);
            if (target == null)
            {
                Console.WriteLine("No active object " + words[0]);
                return;
            }
            // "UiManager SetClickPower 2" calls SetClickPower with the int 2; without a third word
            // the method gets null.
            target.SendMessage(words[1], words.Length == 3 ? Argument(words[2]) : null);
        }
        else if (words.Length > 0)
        {
            // Reached by four or more words, or one word other than offline and online.
            Console.WriteLine("Commands: <object> <method> [argument] | wait <seconds> | earn ironsource|fyber <credits> | offline | online");
        }
    }

    /// <summary>
    /// What the screen shows: the text of every active object, a line each.
    /// </summary>
    public static string Display()
    {
        // Objects without a Text give null here; the t?.text test below drops them.
        IEnumerable<Text> texts = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>());
        // Each line is two spaces, the name, a colon and the text, such as "  ToastText: No
        // internet connection!".
        return string.Concat(texts.Where(t => !string.IsNullOrEmpty(t?.text)).Select(t => "  " + t.gameObject.name + ": " + t.text + "\n"));
    }

    static object Argument(string word)
    {
        int number;
        bool flag;
        // The order decides the type: "1" becomes an int, "true" a bool, and "1.5" stays a string.
        if (int.TryParse(word, out number))
        {
            return number;
        }
        if (bool.TryParse(word, out flag))
        {
            return flag;
        }
        return word;
    }

    /// <summary>
    /// Objects under a parent are UI elements, with a RectTransform.
    /// </summary>
    static GameObject New(string name, Transform parent = null, bool active = true)
    {
        GameObject go = parent == null ? new GameObject(name) : new GameObject(name, typeof(RectTransform));
        // Setting the parent adds the object to its children, so its activeInHierarchy and Wake
        // follow the parent.
        go.transform.parent = parent;
        // SetActive also calls Wake, which does nothing until the scene has started.
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent, string text = null, bool active = true)
    {
        Text label = New(name, parent, active).AddComponent<Text>();
        // A label without text gets "", which Display skips until a script writes to it.
        label.text = text ?? string.Empty;
        return label;
    }

    /// <summary>
    /// A prefab of a rate effect, that rises and goes.
    /// </summary>
    static GameObject Effect(string name)
    {
        GameObject effect = New(name);
        effect.AddComponent<FlD>();
        Engine.Prefab(effect);
        return effect;
    }
}

/// <summary>
/// Plays the events that the scene's animation clips fire: while the wheel turns it reports its
/// values in turn to RouletteScr.stopFunc, and a counter's turn ends with EndRotate.
/// </summary>
public class AnimationEvents : MonoBehaviour
{
    public Animator wheel;
    public RouletteScr roulette;
    public CountertScr[] counters;

    /// <summary>
    /// The wheel's next value position, cycling 0 to 5.
    /// </summary>
    int slot;

    void Update()
    {
        if (wheel.GetBool("play"))
        {
            // Each frame with "play" set reports the next of 500, 600, 700, 800, 900, 1000, then
            // 500 again.
            roulette.stopFunc(500 + 100 * slot);
            slot = (slot + 1) % 6;
        }
        // Animations is the last object Build creates, and Engine.Frame updates in creation order,
        // so this runs after the other scripts' Update; any counter still turning ends within the
        // same frame.
        foreach (CountertScr counter in counters.Where(c => c.rotateNow))
        {
            counter.EndRotate();
        }
    }
}
