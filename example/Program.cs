// The host's part that Unity does for these scripts: the build list, each scene's objects laid out
// in code (there are no scene files), the frames, and gamepad input typed on standard input.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Printed for any line that matches no case, which includes a known command whose number fails
    /// to parse, such as "frames x".
    /// </summary>
    const string Usage = "commands: stick left|right X Y, trigger left|right V, frames N, start, button, game, credits, show";

    // Objects made inactive while their fields are set, then activated in this order.
    static readonly List<GameObject> laidOut = new List<GameObject>();

    /// <summary>
    /// The static constructor runs before the first use of Program, whether that is Main or a test
    /// calling Begin or Run, so the sceneLoaded handler is in place before any scene loads.
    /// </summary>
    static Program()
    {
        // Unity's build settings. No script names Scene0, Scene2, Scene3 or Scene5: they are
        // placeholders.
        Host.scenes = new[] { "Scene0", "Animatic", "Scene2", "Scene3", "Game", "Scene5", "GameOver" };
        // Every load goes through this handler, including loads started by the scripts, so each
        // scene's objects are built by LayOut from the scene's name after the old objects have
        // been dropped.
        SceneManager.sceneLoaded += (scene, mode) => LayOut(scene.name);
    }

    public static void Main()
    {
        Begin();
        string line;
        while ((line = System.Console.ReadLine()) != null) Run(line);
    }

    public static void Begin()
    {
        // Build index 0 is Scene0, which lays out the start button and the PrefabManager that the
        // Game scene later clones its ingredients from.
        SceneManager.LoadScene(0);
    }

    public static void Run(string line)
    {
        // Runs of spaces are ignored, and an empty line gives an empty array, which falls to the
        // usage text.
        string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        // Every laid-out scene has a LevelLoader, so the button, game and credits commands need a
        // scene to have been loaded first.
        LevelLoaderScript loader = Object.FindObjectOfType<LevelLoaderScript>();
        switch (words)
        {
            // The side word goes into the control path, so "stick left -1 1" sets
            // "<Gamepad>/leftStick" to (-1, 1).
            case ["stick", "left" or "right", var x, var y] when float.TryParse(x, out float stickX) && float.TryParse(y, out float stickY):
                Host.SetControl($"<Gamepad>/{words[1]}Stick", new Vector2(stickX, stickY));
                break;
            case ["trigger", "left" or "right", var v] when float.TryParse(v, out float value):
                Host.SetControl($"<Gamepad>/{words[1]}Trigger", value);
                break;
            // A count of zero or less runs no frames.
            case ["frames", var n] when int.TryParse(n, out int frames):
                for (int i = 0; i < frames; i++) Host.RunFrame();
                break;
            // What the scenes' UI buttons call.
            case ["start"]:
                // Only Scene0 has a start button, so in other scenes this does nothing.
                Object.FindObjectOfType<StartGameButtonScript>()?.StartGamePressed();
                break;
            case ["button"]:
                loader.ButtonPressPassthrough();
                break;
            case ["game"]:
                loader.LoadGameScene();
                break;
            case ["credits"]:
                loader.LoadCreditsScene();
                break;
            case ["show"]:
                Show();
                break;
            default:
                System.Console.WriteLine(Usage);
                break;
        }
    }

    static void Show()
    {
        Scene scene = SceneManager.GetActiveScene();
        System.Console.WriteLine($"scene {scene.name} ({scene.buildIndex})");
        LeftArm left = Object.FindObjectOfType<LeftArm>();
        if (left != null) ShowArm(left.transform, left.openHand);
        RightArm right = Object.FindObjectOfType<RightArm>();
        if (right != null) ShowArm(right.transform, right.openHand);
        // PlayerSammich is only set in GameManager.Start, so the sandwich line appears only after
        // a frame has run in the Game scene.
        Sandwich sandwich = Object.FindObjectOfType<GameManager>()?.PlayerSammich;
        if (sandwich != null)
            System.Console.WriteLine(string.Join(" ", sandwich.GetCurrentSandwichIngredientsString().Prepend("sandwich")));
    }

    static void ShowArm(Transform arm, GameObject openHand)
    {
        Vector3 p = arm.position;
        // Prints, for example, "LeftArm -2.00 1.00 -2.00 open", or "grab" once the open hand is
        // inactive.
        System.Console.WriteLine($"{arm.gameObject.name} {p.x:0.00} {p.y:0.00} {p.z:0.00} {(openHand.activeSelf ? "open" : "grab")}");
    }

    /// <summary>
    /// Every scene gets a LevelLoader whose transition is its own Animator. Scene0 adds the start
    /// button and the PrefabManager, and Game adds the rest. All objects stay inactive until the
    /// end, so Awake and OnEnable see fields that are already set.
    /// </summary>
    static void LayOut(string scene)
    {
        GameObject levelLoader = Make("LevelLoader");
        levelLoader.AddComponent<LevelLoaderScript>().transition = levelLoader.AddComponent<Animator>();

        if (scene == "Scene0")
        {
            Make("StartButton").AddComponent<StartGameButtonScript>().myLL = levelLoader;
            GameObject prefabs = Make("PrefabManager");
            prefabs.tag = "PrefabManager";
            PrefabManager prefabManager = prefabs.AddComponent<PrefabManager>();
            Prefab<Bread>(prefabManager);
            Prefab<Meat>(prefabManager);
            Prefab<Cheese>(prefabManager);
            Prefab<Lettuce>(prefabManager);
            Prefab<Tomato>(prefabManager);
        }

        if (scene == "Game")
        {
            GameObject gameManager = Make("GameManager");
            gameManager.tag = "GameController";
            gameManager.AddComponent<GameManager>();

            // Range(1, 6) gives the six names ItemNoise1 to ItemNoise6, each with a one-sample,
            // one-channel clip.
            Make("AudioManager").AddComponent<AudioManager>().sounds = Enumerable.Range(1, 6).Select(i => new Sound
            {
                name = "ItemNoise" + i,
                clip = AudioClip.Create("ItemNoise" + i, 1, 1, 44100, false),
                volume = 1f,
                pitch = 1f
            }).ToArray();

            GameObject leftArm = Make("LeftArm", new Vector3(-2f, 1f, -2f));
            LeftArm left = leftArm.AddComponent<LeftArm>();
            Hands(leftArm, out left.openHand, out left.grabHand);
            GameObject rightArm = Make("RightArm", new Vector3(2f, 1f, -2f));
            RightArm right = rightArm.AddComponent<RightArm>();
            Hands(rightArm, out right.openHand, out right.grabHand);

            GameObject plate = Make("Plate", new Vector3(0f, 0f, -4f));
            plate.AddComponent<PlateDetection>();
            BoxCollider plateBox = plate.AddComponent<BoxCollider>();
            plateBox.isTrigger = true;
            // The plate's trigger spans from -1 to 1 in x and y, and from -5 to -3 in z.
            plateBox.size = new Vector3(2f, 2f, 2f);

            // Depends on the PrefabManager from Scene0 still existing and being active after the
            // scene change. If it is gone, this lookup gives null and the line throws.
            PrefabManager prefabManager = GameObject.FindGameObjectWithTag("PrefabManager").GetComponent<PrefabManager>();
            // The clones copy the prefab's inactive state, so they wake up together with the rest
            // of the layout.
            Place(prefabManager.BreadGO, new Vector3(3f, 0f, -2f));
            Place(prefabManager.MeatGO, new Vector3(-3f, 0f, -2f));
            Place(prefabManager.CheeseGO, new Vector3(3f, 0f, 0f));
            Place(prefabManager.LettuceGO, new Vector3(-3f, 0f, 0f));
            Place(prefabManager.TomatoGO, new Vector3(-3f, 0f, -5f));
        }

        // Objects are activated in creation order, and each one's behaviours get Awake and then
        // OnEnable. The list is cleared so that the next scene starts empty.
        foreach (GameObject gameObject in laidOut) gameObject.SetActive(true);
        laidOut.Clear();
    }

    static GameObject Make(string name, Vector3 position = default, Transform parent = null)
    {
        GameObject gameObject = new GameObject(name);
        // The object is deactivated before any component is added, so AddComponent wakes nothing.
        gameObject.SetActive(false);
        gameObject.transform.position = position;
        // SetParent keeps the world position, so the position passed in is a world position. A
        // child made at its arm's position has a zero local offset and then moves with the arm.
        gameObject.transform.SetParent(parent);
        laidOut.Add(gameObject);
        return gameObject;
    }

    // The arm's children, in order: the Detector, the open hand and the grab hand.
    static void Hands(GameObject arm, out GameObject openHand, out GameObject grabHand)
    {
        GameObject detector = Make("Detector", arm.transform.position, arm.transform);
        detector.AddComponent<Detector>();
        BoxCollider box = detector.AddComponent<BoxCollider>();
        box.isTrigger = true;
        // Against an ingredient's 1 × 0.2 × 1 box, the detector overlaps when the centres are
        // within 0.75 in x and z and within 1.6 in y.
        box.size = new Vector3(0.5f, 3f, 0.5f);
        openHand = Make("OpenHand", arm.transform.position, arm.transform);
        grabHand = Make("GrabHand", arm.transform.position, arm.transform);
    }

    // An inactive prefab set into PrefabManager's private field, as Unity's serializer sets it.
    static void Prefab<T>(PrefabManager prefabManager) where T : Ingredient, new()
    {
        // The "Ingredient" tag is what Detector accepts. The prefab stays inactive, so triggers
        // and FindObjectOfType never see it, and it is left out of the objects that get activated.
        GameObject prefab = new GameObject(typeof(T).Name) { tag = "Ingredient" };
        prefab.SetActive(false);
        prefab.AddComponent<T>();
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<BoxCollider>().size = new Vector3(1f, 0.2f, 1f);
        // The field name comes from the type name, so Bread sets "breadGO". If no such field
        // exists, GetField gives null and SetValue throws.
        typeof(PrefabManager).GetField(typeof(T).Name.ToLower() + "GO", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(prefabManager, prefab);
    }

    static void Place(GameObject prefab, Vector3 position)
    {
        GameObject ingredient = Object.Instantiate(prefab);
        ingredient.transform.position = position;
        laidOut.Add(ingredient);
    }
}
