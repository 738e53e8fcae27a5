/*
 * The program that starts the game, in place of the Unity player and the game's scene: it builds
 * in code the objects the scene would hold, runs frames of 0.02 s, takes typed commands in place
 * of the mouse and keyboard, and prints the screen as text in place of a renderer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Every frame the host runs lasts this long; Wait, key and click count time in these steps,
    /// and each step sets Time.deltaTime and advances the invoke clock.
    /// </summary>
    const float frame = 0.02f;
    /// <summary>
    /// Replaced by Build on each Start; Press and Show read its tables, panel and button methods.
    /// </summary>
    static GameManage gm;
    static Camera unitCamera;

    public static void Main()
    {
        // The loop stops at end of input or when Command returns false, which happens after quit
        // or once the game has quit itself.
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Command(line)) { }
    }

    /// <summary>Builds the scene on a clean engine and runs its first frame.</summary>
    public static void Start()
    {
        // The scene, pending invokes and input are static, so clearing them first lets Start run
        // again without objects left from an earlier game.
        Engine.Clear();
        Build();
        Engine.Frame(frame);
    }

    static void Build()
    {
        // A slab from 0 to 28 on x and z with its top at y 0, so click rays meet the ground at y 0
        // and miss anywhere off that square.
        GameObject terrain = new GameObject("Terrain") { tag = "Terrain" };
        BoxCollider ground = terrain.AddComponent<BoxCollider>();
        ground.center = new Vector3(14, -0.5f, 14);
        ground.size = new Vector3(28, 1, 28);

        GameObject rig = new GameObject("CameraRig");
        rig.transform.position = new Vector3(20, 25, 14);
        GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        mainCamera.transform.SetParent(rig.transform, false);
        // Set after parenting to an unrotated rig, so these are also the local angles. Forward
        // turns to about (-0.17, -0.98, 0), and the screen centre looks at about x 15.6, z 14 on
        // the ground.
        mainCamera.transform.eulerAngles = new Vector3(80, -90, 0);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraManage>();
        unitCamera = new GameObject("UnitCamera") { tag = "UnitCamera" }.AddComponent<Camera>();
        unitCamera.depth = -2;
        GameObject pointerCanvas = new GameObject("PointerCanvas");

        // Show finds these labels by name, and GameObject.Find returns only live objects.
        GameObject resText = Label("ResText"), mapText = Label("MapText"), unitText = Label("UnitText");
        GameObject trainingTable = Panel("TrainingTable"), orderTable = Panel("OrderTable"), victoryPanel = Panel("VictoryPanel");
        Label("VictoryText").transform.SetParent(victoryPanel.transform, false);
        // Its object is active at once, so any Awake of GameInfo runs inside AddComponent, before
        // the two fields below are set.
        GameInfo info = new GameObject("GameInfo").AddComponent<GameInfo>();
        info.MapText = mapText;
        info.UnitText = unitText;

        GameObject controller = new GameObject("GameController");
        // The stub wakes components of live objects only, so any Awake of GameManage waits for
        // SetActive(true) below, when every field is set.
        controller.SetActive(false);
        gm = controller.AddComponent<GameManage>();
        gm.R_I = UnitPrefab("R_I");
        gm.R_MI = UnitPrefab("R_MI");
        gm.R_P = UnitPrefab("R_P");
        gm.R_LT = UnitPrefab("R_LT");
        gm.R_A = UnitPrefab("R_A");
        gm.R_MT = UnitPrefab("R_MT");
        gm.R_HT = UnitPrefab("R_HT");
        gm.R_R = UnitPrefab("R_R");
        gm.B_I = UnitPrefab("B_I");
        gm.B_MI = UnitPrefab("B_MI");
        gm.B_P = UnitPrefab("B_P");
        gm.B_LT = UnitPrefab("B_LT");
        gm.B_A = UnitPrefab("B_A");
        gm.B_MT = UnitPrefab("B_MT");
        gm.B_HT = UnitPrefab("B_HT");
        gm.B_R = UnitPrefab("B_R");
        gm.MR = Engine.Prefab("MR");
        gm.TA = Engine.Prefab("TA");
        gm.IR = Engine.Prefab("IR");
        gm.pointerCanvas = pointerCanvas;
        gm.trainingTable = trainingTable;
        gm.orderTable = orderTable;
        gm.ResText = resText;
        gm.victoryPanel = victoryPanel;
        controller.AddComponent<AudioSource>();
        // The first source has no clip and this second one plays end turn; GetComponent returns
        // the first.
        controller.AddComponent<AudioSource>().clip = Clip("end turn");
        controller.SetActive(true);
    }

    static GameObject Label(string name)
    {
        GameObject label = new GameObject(name);
        label.AddComponent<Text>();
        return label;
    }

    static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    /// <summary>
    /// AudioSource.Play prints "sound: " and this name, which is what the tests match.
    /// </summary>
    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>A unit template: a 1 x 1 x 1 box on the ground, its control, its voices and its gun.</summary>
    static GameObject UnitPrefab(string name)
    {
        // Outside the scene a template is never found, woken, updated or hit by a ray. Instantiate
        // clones it in and remaps audioSource to the clone's own first source.
        GameObject unit = Engine.Prefab(name);
        // With the default size 1 the box spans y 0 to 1 above the unit's position, so a ray from
        // above hits the unit before the ground.
        unit.AddComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
        unit.AddComponent<UnitControl>();
        Audio audio = unit.AddComponent<Audio>();
        audio.audioSource = unit.AddComponent<AudioSource>();
        // A second source with the fire clip; audioSource holds the clipless first one, which
        // GetComponent also returns.
        unit.AddComponent<AudioSource>().clip = Clip(name + " fire");
        audio.otherClip0 = Clip(name + " opening");
        audio.otherClip1 = Clip(name + " voice 1");
        audio.otherClip2 = Clip(name + " voice 2");
        audio.otherClip3 = Clip(name + " voice 3");
        return unit;
    }

    /// <summary>Carries out one typed command; false once the game has ended.</summary>
    public static bool Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "click":
                    // click and hover take ground x and z and do nothing if the point is off
                    // screen; rclick uses wherever the mouse was last aimed.
                    if (Aim(words[1], words[2])) Click(0);
                    break;
                case "rclick":
                    Click(1);
                    break;
                case "hover":
                    if (Aim(words[1], words[2])) Wait(0.25f);
                    break;
                case "press":
                    Press(words[1]);
                    break;
                case "key":
                    // Both words are parsed before the key is added, so a bad name or number,
                    // caught below, never leaves the key held.
                    KeyCode key = Enum.Parse<KeyCode>(words[1]);
                    int frames = int.Parse(words[2]);
                    Input.keysHeld.Add(key);
                    for (; frames > 0 && !Engine.quitRequested; frames--) Engine.Frame(frame);
                    Input.keysHeld.Remove(key);
                    break;
                case "scroll":
                    Input.scrollWheel = Number(words[1]);
                    Engine.Frame(frame);
                    Input.scrollWheel = 0;
                    break;
                case "wait":
                    Wait(Number(words[1]));
                    break;
                case "show":
                    Show();
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Console.WriteLine("bad command: " + line);
        }
        // Any command that runs a frame can end the game through Application.Quit.
        if (Engine.quitRequested) Console.WriteLine("the game has quit");
        return !Engine.quitRequested;
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Wait(float seconds)
    {
        // The 0.001 margin absorbs float drift: 0.25 s runs frames at t = 0, 0.02, ..., 0.24, 13
        // in all, and 0.04 s runs two.
        for (float t = 0; t < seconds - 0.001f && !Engine.quitRequested; t += frame) Engine.Frame(frame);
    }

    /// <summary>Points the mouse at world point (x, 0, z) through the main camera.</summary>
    static bool Aim(string x, string z)
    {
        // A point on the ground plane y 0; z <= 0 means behind the camera, and the screen is the
        // stub's 1280 x 720.
        Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(Number(x), 0, Number(z)));
        if (screen.z <= 0 || screen.x < 0 || screen.x >= 1280 || screen.y < 0 || screen.y >= 720)
        {
            Console.WriteLine("(" + x + ", " + z + ") is off screen");
            return false;
        }
        // Left unchanged when the point is off screen, so a later rclick reuses the last good aim.
        Input.mousePosition = screen;
        return true;
    }

    static void Click(int button)
    {
        // Runs 13 frames at the new position before the press; the button is then down for exactly
        // one frame.
        Wait(0.25f);
        Input.mouseButtons[button] = true;
        Engine.Frame(frame);
        Input.mouseButtons[button] = false;
    }

    /// <summary>A button of the training table, the order table, or the end-turn button.</summary>
    static void Press(string name)
    {
        // Built on each call so it reads the current GameManage; a button's method is called
        // directly, then one frame runs.
        var buttons = new Dictionary<string, (GameObject table, Action click)>
        {
            ["move"] = (gm.orderTable, gm.showMovingRange),
            ["attack"] = (gm.orderTable, gm.showAttackingRange),
            ["I"] = (gm.trainingTable, gm.trainingI),
            ["MI"] = (gm.trainingTable, gm.trainingMI),
            ["P"] = (gm.trainingTable, gm.trainingP),
            ["LT"] = (gm.trainingTable, gm.trainingLT),
            ["A"] = (gm.trainingTable, gm.trainingA),
            ["MT"] = (gm.trainingTable, gm.trainingMT),
            ["HT"] = (gm.trainingTable, gm.trainingHT),
            ["R"] = (gm.trainingTable, gm.trainingR),
            ["end"] = (null, gm.endturn),
        };
        // && binds tighter than ||, so the press is refused when the name is unknown or its table
        // is hidden; end has no table and is always available.
        if (!buttons.TryGetValue(name, out var button) || button.table != null && !button.table.activeSelf)
        {
            Console.WriteLine("no " + name + " button on screen");
            return;
        }
        button.click();
        Engine.Frame(frame);
    }

    static void Show()
    {
        foreach (string name in new[] { "ResText", "MapText", "UnitText" })
            Console.WriteLine(name + ": " + GameObject.Find(name).GetComponent<Text>().text.Replace("\n", " | "));
        Console.WriteLine("TrainingTable: " + Shown(gm.trainingTable) + ", OrderTable: " + Shown(gm.orderTable));
        Text victory = gm.victoryPanel.GetComponentInChildren<Text>();
        Console.WriteLine("VictoryPanel: " + (gm.victoryPanel.activeSelf ? victory.text + " " + victory.color : "hidden"));
        foreach (GameObject unit in GameObject.FindGameObjectsWithTag("Player"))
            Console.WriteLine("unit " + unit.name + " " + Cell(unit) + " " + unit.GetComponent<UnitControl>().Un.showinfo());
        foreach (GameObject pointer in GameObject.FindGameObjectsWithTag("Pointer"))
            Console.WriteLine("pointer " + pointer.name + " " + Cell(pointer));
        Camera main = Camera.main;
        Console.WriteLine("camera: field of view " + main.fieldOfView.ToString(CultureInfo.InvariantCulture)
            + ", orthographic size " + main.orthographicSize.ToString(CultureInfo.InvariantCulture)
            + ", rig " + main.transform.parent.position + ", unit camera depth " + unitCamera.depth.ToString(CultureInfo.InvariantCulture));
    }

    static string Shown(GameObject table)
    {
        return table.activeSelf ? "shown" : "hidden";
    }

    /// <summary>The map cell (i, j) of maps[i, j] that an object stands on.</summary>
    static string Cell(GameObject obj)
    {
        Vector3 p = obj.transform.position;
        // The cast binds before the division, so x and z are truncated then halved: (3, 13) gives
        // (1, 6) and (25, 15) gives (12, 7).
        return "(" + (int)p.x / 2 + ", " + (int)p.z / 2 + ")";
    }
}
