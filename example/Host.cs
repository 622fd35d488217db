// The host example: a stand-in for the Unity scene, built here in code (no Unity scene file), and
// for the engine's input. It builds the smallest scene that lets every job of the scripts run,
// wires the public fields as the inspector would, and runs the commands listed in the README.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene in its constructor, then turns one text command at a time into frames,
/// axis values, clicks, button presses, typed text, trigger messages or printed reports; a new Host
/// clears whatever scene came before it.
/// </summary>
public class Host
{
    /// <summary>
    /// Game seconds of one frame; "wait" runs frames of this length.
    /// </summary>
    public const float frameTime = 0.1f;

    /// <summary>
    /// After P the floor, wing and ward digits, after C the cell.
    /// </summary>
    public static readonly string[] cele = { "P011C1", "P021C2", "P111C1", "P121C2" };
    /// <summary>
    /// The seven part names, used both for the SpriteRenderer children of the prisoner prefab and
    /// for the Image children of every portrait, so the two trees have matching child names.
    /// </summary>
    private static readonly string[] czesciWieznia = { "hair", "beard", "eyes", "skin", "blackEye", "body", "mouth" };

    /// <summary>
    /// Receives every report a command prints (tag lists, show output, unknown names); exceptions
    /// from clicks and presses go to standard error instead.
    /// </summary>
    private readonly TextWriter output;
    /// <summary>
    /// Set by buildScene; trigger sends this object's Collider2D to zones and sends each zone's
    /// collider back to it.
    /// </summary>
    public GameObject player;
    /// <summary>
    /// Set when the game calls Application.Quit; it ends a running "wait" early and stops the
    /// command loop in Program.
    /// </summary>
    public bool quit;

    public Host(TextWriter output)
    {
        this.output = output;
        // Subscribed before the scene is built, so a Quit called already from Awake or Start still
        // sets quit.
        Application.quitting += () => quit = true;
        // Must run before buildScene: every new GameObject joins the shared scene list, and
        // NewScene empties that list, the clock and the held axes.
        FrameLoop.NewScene();
        // Built while the scene is not yet started, so AddComponent and SetActive call no Awake;
        // the public fields wired after each AddComponent are already in place when StartScene
        // runs Awake.
        buildScene();
        FrameLoop.StartScene();
        // The player starts inside ParterL, which Unity's physics reports on the first frame.
        trigger("OnTriggerEnter2D", find("ParterL"));
    }

    /// <summary>
    /// Creation order here is the order of the scene list, and with it the order of Awake, Start
    /// and Update calls and of tag and find results.
    /// </summary>
    private void buildScene()
    {
        GameObject canvas = make("Canvas", null);
        GameObject menu = make("Menu", canvas);
        GameObject scoreBoardPanel = panel("ScoreBoardPanel", canvas);
        ScoreBoardController scoreBoard = scoreBoardPanel.AddComponent<ScoreBoardController>();
        scoreBoard.scoresNames = make("ScoresNames", scoreBoardPanel);
        scoreBoard.scoresNames.AddComponent<TextMeshProUGUI>();
        scoreBoard.scoresTime = make("ScoresTime", scoreBoardPanel);
        scoreBoard.scoresTime.AddComponent<TextMeshProUGUI>();
        GameObject alibiPanel = panel("AlibiPanel", canvas, "AlibiText");
        make("InputField", alibiPanel).AddComponent<InputField>();
        GameObject prisonClosePanel = panel("PrisonClosePanel", canvas);
        Button prisonCloseButton = make("PrisonCloseButton", prisonClosePanel).AddComponent<Button>();
        GameObject gameWinPanel = panel("GameWinPanel", canvas);
        make("Pseudonim", gameWinPanel).AddComponent<InputField>();
        GameObject boardPanel = panel("boardPanel", canvas, "VictimText", "CellText");
        GameObject gameLosePanel = panel("GameLosePanel", canvas);

        player = make("Player", null, -95, -3);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        player.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("art/detective/detective_0");
        player.AddComponent<PlayerMovement>().speed = 5;
        player.AddComponent<PlayerLocalizer>().lPanel = panel("LocationPanel", canvas, "LocationText");

        // Prefabs stay under an inactive object, so that only their clones are found.
        GameObject prefabs = make("Prefabs", null);
        // Deactivated before its children are added; being inactive in the hierarchy, the prefab
        // components never get Awake, Start or Update, and Find and FindGameObjectsWithTag skip
        // them.
        prefabs.SetActive(false);
        GameObject prisonerPrefab = make("prisoner", prefabs);
        prisonerPrefab.tag = "prisoner";
        prisonerPrefab.AddComponent<PrisonerController>();
        prisonerPrefab.AddComponent<Collider2D>();
        // Only body and mouth get art here; the other five parts start with no sprite, which show
        // prints as sprite=none.
        foreach (string czesc in czesciWieznia)
        {
            SpriteRenderer renderer = make(czesc, prisonerPrefab).AddComponent<SpriteRenderer>();
            if (czesc == "body" || czesc == "mouth")
            {
                // The prefab's own art, the same for every prisoner.
                renderer.sprite = Resources.Load<Sprite>("p_" + czesc);
            }
        }
        GameObject buttonPrefab = make("PrisonerButton", prefabs);
        buttonPrefab.tag = "scrollViewButton";
        buttonPrefab.AddComponent<Button>();
        buttonPrefab.AddComponent<showPrisonerAvatarButtonController>();
        make("Text", buttonPrefab).AddComponent<Text>();

        GameObject clock = make("Clock", canvas);
        make("hourHand", clock);
        make("minuteHand", clock);
        make("EnergyBar", clock).AddComponent<Slider>().maxValue = 720;
        texts(clock, "timeText", "invDayText", "calendarText");
        // Its four children Blokada0 to Blokada3 all sit at the parent's origin.
        GameObject blokadyWind = make("BlokadyWind", null, -50, 0);
        for (int i = 0; i < 4; i++)
        {
            make("Blokada" + i, blokadyWind);
        }

        GameObject gameManager = make("GameManager", null);
        // These references are read no earlier than Awake, which StartScene calls once the whole
        // scene is built.
        GameController game = gameManager.AddComponent<GameController>();
        game.liftPanel = panel("LiftPanel", canvas);
        game.gameWinPanel = gameWinPanel;
        game.gameLosePanel = gameLosePanel;
        game.gamePausePanel = panel("GamePausePanel", canvas);
        game.quitConfirmationPanel = panel("QuitConfirmationPanel", canvas);
        game.menu = menu;
        game.newGameInfo = panel("NewGameInfo", canvas);
        game.rulesPanel = panel("RulesPanel", canvas);
        game.creditsPanel = panel("CreditsPanel", canvas);
        game.scoreBoardPanel = scoreBoardPanel;
        game.prisonerPanel = panel("PrisonerPanel", canvas, "PrisonerNameText", "PrisonerZawodText");
        game.alibiPanel = alibiPanel;
        game.killerPanel = panel("KillerPanel", canvas, "PodpowiedzText");
        game.prisonClosePanel = prisonClosePanel;
        game.boardPanel = boardPanel;
        game.prisonerPrefab = prisonerPrefab;
        game.clock = clock;
        game.player = player;

        ClockController clockController = clock.AddComponent<ClockController>();
        clockController.gameManager = gameManager;
        clockController.prisonClosePanel = prisonClosePanel;
        clockController.noEnergyPanel = panel("NoEnergyPanel", canvas);
        clockController.gameLosePanel = gameLosePanel;
        clockController.boardPanel = boardPanel;
        clockController.prisonClosePanelButton = prisonCloseButton;
        clockController.blokadyWind = blokadyWind;
        clockController.player = player;
        // Added in code, so "press PrisonCloseButton" reaches this listener, while the panel is
        // active and the button enabled.
        prisonCloseButton.onClick.AddListener(clockController.teleportPlayerToDetectiveRoom);

        GameObject computerPanel = panel("ComputerPanel", canvas);
        GameObject content = make("Content", computerPanel);
        PopulatePrisonersList lista = content.AddComponent<PopulatePrisonersList>();
        lista.gameManager = gameManager;
        lista.prefab = buttonPrefab;
        // Each filter carries the tag computerFilter, so "tag computerFilter" lists the three that
        // are active.
        lista.nazwaSearch = filter("NazwaSearch", computerPanel);
        lista.zawodSearch = filter("ZawodSearch", computerPanel);
        lista.celaSearch = filter("CelaSearch", computerPanel);
        portrait("prisonerAvatar", computerPanel);
        texts(make("PrisonerCard", computerPanel), "imieText", "nazwiskoText", "zawodText", "celaText");
        // The controller sits on the zone object itself, so "enter PrisonerDatabase" delivers
        // OnTriggerEnter2D to it.
        PrisonerDatabaseController komputer = zone("PrisonerDatabase", null, -85, 5).AddComponent<PrisonerDatabaseController>();
        komputer.computerPanel = computerPanel;
        komputer.content = content;
        komputer.player = player;

        ProsecutorController prokurator = zone("Prosecutor", null, -70, 12).AddComponent<ProsecutorController>();
        prokurator.clock = clock;
        prokurator.miesiacPozniejPanel = panel("MiesiacPozniejPanel", canvas);
        prokurator.gameManager = gameManager;
        prokurator.prosecutorPanel = panel("ProsecutorPanel", canvas);
        prokurator.reportPanel = panel("ReportPanel", canvas, "MurdererText");
        prokurator.reportResultsPanelGood = panel("ReportResultsPanelGood", canvas, "MurderedText");
        prokurator.reportResultsPanelBad = panel("ReportResultsPanelBad", canvas, "MurderedText");
        prokurator.reportedPrisoner = portrait("ReportedPrisoner", prokurator.reportPanel);
        prokurator.inputField = make("ProsecutorInputField", prokurator.prosecutorPanel);
        prokurator.inputField.AddComponent<InputField>();
        prokurator.player = player;
        prokurator.gameWinPanel = gameWinPanel;

        zone("Board", null, -90, 5).AddComponent<BoardPanelController>().boardPanel = boardPanel;
        // Zones with no script still accept enter and leave; their message then reaches only the
        // player's components.
        zone("ParterL", null, -95, 0);
        zone("DetectiveRoom", null, -103, 27);
        zone("PokójDyrektora", null, -60, 20);
        zone("BiuroProkuratora", null, -70, 10);
        zone("Lift0", null, -50, 0);
        zone("Lift1", null, 50, 0);

        foreach (string cela in cele)
        {
            // x is 100 times the floor digit plus 10 times the wing digit: "P121C2" gives 100*1 +
            // 10*2 = 120 and "P011C1" gives 10, all at y 30.
            GameObject cell = make("PSPG_" + cela, null, 100 * (cela[1] - '0') + 10 * (cela[2] - '0'), 30);
            cell.tag = "PSPG";
            // Fourteen spawn points in two rows of seven at local (i % 7, i / 7): Spawn9 sits at
            // (2, 1).
            for (int i = 0; i < 14; i++)
            {
                make("Spawn" + i, cell, i % 7, i / 7);
            }
        }
        // A trigger zone named after the first cell itself, without the PSPG_ prefix, at the same
        // place as PSPG_P011C1.
        GameObject celaGracza = zone(cele[0], null, 10, 30);
        celaGracza.AddComponent<CellController>();
        sprite("WallBL", celaGracza, "wall_b_l", "walls/wall_b_l_c");
        sprite("WallCC", celaGracza, "wall_c_c", "walls/wall_c_c_c");
        sprite("WallHL", celaGracza, "wall_h_l", "walls/wall_h_l_c");
        sprite("Lamp", celaGracza, "lamp_small", "lamps/lamp_small");
        sprite("Window", celaGracza, "window", "walls/window");
        // Parts are numbered from 1, so CellDoors gets CellDoorsPart1 and CellDoorsPart2 with
        // doors/doors_single_part_1 and _2.
        doors("CellDoors", celaGracza, "SingleDoors", 2, "doors/doors_single_part_").AddComponent<DoorsController>();
        doors("DoubleDoors", null, "DoubleDoors", 4, "doors/doors_part_").AddComponent<DoorsController>();
        doors("PlainDoors", null, "Untagged", 2, "doors/doors_part_").AddComponent<DoorsPlainController>();
        doors("PlainDoubleDoors", null, "Untagged", 4, "doors/doors_part_").AddComponent<DoorsPlainController>();
    }

    /// <summary>
    /// At x, y from its parent.
    /// </summary>
    private GameObject make(string name, GameObject parent, float x = 0, float y = 0)
    {
        GameObject obj = new GameObject(name);
        // A null parent makes a root object; the position is then set relative to whatever parent
        // was given.
        obj.transform.SetParent(parent == null ? null : parent.transform);
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj;
    }

    private void texts(GameObject parent, params string[] names)
    {
        foreach (string name in names)
        {
            make(name, parent).AddComponent<Text>();
        }
    }

    /// <summary>
    /// Hidden at launch, with its Text children.
    /// </summary>
    private GameObject panel(string name, GameObject parent, params string[] textNames)
    {
        GameObject obj = make(name, parent);
        texts(obj, textNames);
        // Hidden only after its Text children exist, so they are built inside an inactive parent.
        obj.SetActive(false);
        return obj;
    }

    private GameObject filter(string name, GameObject parent)
    {
        GameObject obj = make(name, parent);
        obj.tag = "computerFilter";
        obj.AddComponent<InputField>();
        return obj;
    }

    private GameObject portrait(string name, GameObject parent)
    {
        GameObject obj = make(name, parent);
        foreach (string czesc in czesciWieznia)
        {
            make(czesc, obj).AddComponent<Image>();
        }
        return obj;
    }

    /// <summary>
    /// A trigger area the player can enter and leave.
    /// </summary>
    private GameObject zone(string name, GameObject parent, float x = 0, float y = 0)
    {
        GameObject obj = make(name, parent, x, y);
        obj.AddComponent<Collider2D>();
        return obj;
    }

    private void sprite(string name, GameObject parent, string tag, string path)
    {
        GameObject obj = make(name, parent);
        obj.tag = tag;
        obj.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(path);
    }

    private GameObject doors(string name, GameObject parent, string tag, int leaves, string sprites)
    {
        GameObject obj = zone(name, parent);
        obj.tag = tag;
        for (int i = 1; i <= leaves; i++)
        {
            sprite(name + "Part" + i, obj, "Untagged", sprites + i);
        }
        return obj;
    }

    /// <summary>
    /// An object by name, inactive ones too; an active one comes first.
    /// </summary>
    public GameObject find(string name)
    {
        GameObject[] all = Resources.FindObjectsOfTypeAll<GameObject>();
        // Active objects win: where a name is shared by a child of the inactive prefab and an
        // active copy, the copy is returned. It returns null when no object has the name.
        return Array.Find(all, o => o.name == name && o.activeInHierarchy) ?? Array.Find(all, o => o.name == name);
    }

    /// <summary>
    /// Runs one command, as the user would between two frames.
    /// </summary>
    public void run(string line)
    {
        // Splits into the command and everything after it: "type Pseudonim John Smith" gives
        // "type" and "Pseudonim John Smith".
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        // At most three pieces (object, method, argument); the third keeps any further spaces, so
        // the rest above gives Pseudonim, John and Smith.
        string[] args = rest.Split(' ', 3);
        if (words[0] == "keys" || words[0] == "wait")
        {
            // "keys" needs two numbers and "wait" one, written with a dot as in 0.5, whatever the
            // machine's culture.
            float[] values = Array.ConvertAll(args, a => float.Parse(a, CultureInfo.InvariantCulture));
            if (words[0] == "wait")
            {
                // Seconds become whole frames: "wait 2" runs 20 frames of 0.1, while "wait 0.04"
                // rounds to 0 and runs none.
                for (int i = (int)Math.Round(values[0] / frameTime); i > 0 && !quit; i--)
                {
                    FrameLoop.Step(frameTime);
                }
                return;
            }
            // The axes stay held across frames until the next "keys": "keys 1 0" keeps the player
            // moving right through every following wait.
            Input.SetAxisRaw("Horizontal", values[0]);
            Input.SetAxisRaw("Vertical", values[1]);
            return;
        }
        if (words[0] == "tag")
        {
            // The whole rest of the line is the tag; only active objects are listed, in creation
            // order.
            output.WriteLine(string.Join(" ", Array.ConvertAll(GameObject.FindGameObjectsWithTag(rest), o => o.name)));
            return;
        }
        // Checked only after the commands that need no object, so a blank line does nothing
        // instead of reporting an unknown object.
        if (words[0] == "")
        {
            return;
        }
        GameObject obj = find(args[0]);
        if (obj == null)
        {
            output.WriteLine("unknown object: " + args[0]);
            return;
        }
        switch (words[0])
        {
            case "click":
                // Takes the form "click Object Method [argument]"; with no third word, only
                // methods without parameters match.
                click(obj, args.Length > 1 ? args[1] : "", args.Length > 2 ? args[2] : null);
                break;
            case "press":
                Button button = obj.GetComponent<Button>();
                // A disabled button, or one not on screen, takes no click.
                if (button == null)
                {
                    output.WriteLine("no button: " + obj.name);
                }
                else if (button.enabled && obj.activeInHierarchy)
                {
                    // An exception thrown by a listener is printed and the command loop goes on.
                    safely(() => button.onClick.Invoke());
                }
                break;
            case "type":
                InputField input = obj.GetComponent<InputField>();
                if (input == null)
                {
                    output.WriteLine("no input field: " + obj.name);
                    break;
                }
                // Everything after the object name, spaces included: for the line above the field
                // gets "John Smith", and "type Pseudonim" alone clears it.
                input.text = rest.Length > args[0].Length ? rest.Substring(args[0].Length + 1) : "";
                break;
            case "enter":
                trigger("OnTriggerEnter2D", obj);
                break;
            case "leave":
                trigger("OnTriggerExit2D", obj);
                break;
            case "show":
                // Starts with no indent and prints the object's whole subtree.
                show(obj, "");
                break;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// A button's persistent call: the public method on the object, or on the first of its
    /// components that has it.
    /// </summary>
    private void click(GameObject obj, string methodName, string arg)
    {
        int count = arg == null ? 0 : 1;
        // The GameObject is tried first, then its components in the order they were added, so
        // "click LiftPanel SetActive true" finds the GameObject's own SetActive.
        foreach (object target in new object[] { obj }.Concat(obj.GetComponents<Component>()))
        {
            // Public methods only; among same-named methods with the same parameter count, the
            // first one returned by reflection wins.
            MethodInfo method = Array.Find(target.GetType().GetMethods(), m => m.Name == methodName && m.GetParameters().Length == count);
            if (method != null)
            {
                Type type = count == 0 ? null : method.GetParameters()[0].ParameterType;
                // A GameObject parameter is looked up by name with find; any other type is
                // converted from text, so "true" becomes a bool and "2.5" a float.
                object value = count == 0 ? null : type == typeof(GameObject) ? find(arg) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
                // Reflection wraps the callee's exception in TargetInvocationException, which
                // safely unwraps when printing.
                safely(() => method.Invoke(target, count == 0 ? null : new[] { value }));
                return;
            }
        }
        output.WriteLine("unknown method: " + obj.name + " " + methodName);
    }

    /// <summary>
    /// The player's collider enters or leaves the object's trigger: both get the message.
    /// </summary>
    private void trigger(string message, GameObject obj)
    {
        // Only objects built with a Collider2D, such as zones and doors, can be entered or left.
        Collider2D collider = obj.GetComponent<Collider2D>();
        if (collider == null)
        {
            output.WriteLine("no trigger: " + obj.name);
            return;
        }
        // The zone gets the player's collider first, then the player gets the zone's, so each side
        // sees the other as in a physics contact.
        obj.SendMessage(message, player.GetComponent<Collider2D>());
        player.SendMessage(message, collider);
    }

    /// <summary>
    /// As the engine does, an exception from a click is written to standard error.
    /// </summary>
    private static void safely(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            // The inner exception is printed, so the trace starts in the game's own method.
            Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e);
        }
    }

    private void show(GameObject obj, string indent)
    {
        string line = indent + obj.name + (obj.activeInHierarchy ? " active" : " inactive");
        Text text = obj.GetComponent<Text>();
        TextMeshProUGUI textMesh = obj.GetComponent<TextMeshProUGUI>();
        InputField input = obj.GetComponent<InputField>();
        SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
        Image image = obj.GetComponent<Image>();
        Slider slider = obj.GetComponent<Slider>();
        // Text is preferred over TextMeshProUGUI; line breaks are written as \n so each object
        // stays on one output line, and a null text prints as "".
        if (text != null || textMesh != null)
        {
            line += " text=\"" + (text != null ? text.text : textMesh.text)?.Replace("\n", "\\n") + "\"";
        }
        if (input != null)
        {
            line += " input=\"" + input.text + "\"";
        }
        if (renderer != null || image != null)
        {
            // A SpriteRenderer is preferred over an Image when an object has both.
            Sprite shown = renderer != null ? renderer.sprite : image.sprite;
            line += " sprite=" + (shown == null ? "none" : shown.name);
        }
        if (slider != null)
        {
            line += " value=" + slider.value.ToString(CultureInfo.InvariantCulture);
        }
        line += " pos=" + obj.transform.position;
        // The angle is printed, with one decimal, only when the z rotation is not zero.
        if (obj.transform.eulerAngles.z != 0)
        {
            line += " angle=" + obj.transform.eulerAngles.z.ToString("F1", CultureInfo.InvariantCulture);
        }
        output.WriteLine(line);
        // Children follow depth first in child order, two more spaces of indent per level.
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            show(obj.transform.GetChild(i).gameObject, indent + "  ");
        }
    }
}
