// Does the engine's part for the scripts: lays out, in code and without art, each scene that they
// load by name, and turns world points into the touches of a finger.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Each entry maps a scene name to a builder that Application.LoadLevel runs after clearing the
    /// old scene, so this must run before the first load. A name with no entry makes the dictionary
    /// lookup throw when that scene loads.
    /// </summary>
    public static void RegisterScenes()
    {
        SceneManager.builders["MainMenu"] = () => new GameObject("MainMenu").AddComponent<MainMenuManager>();
        SceneManager.builders["LevelMenu"] = LevelMenu;
        // Level_1 to Level_10 all share the one Level builder, so every level gets the same
        // layout.
        for (int n = 1; n <= 10; n++)
            SceneManager.builders["Level_" + n] = Level;
        SceneManager.builders["SuccessScene"] = SuccessScene;
        // FailScene builds no objects, so no script runs in it.
        SceneManager.builders["FailScene"] = () => { };
    }

    /// <summary>
    /// Ten buttons, Btn1 to Btn10, each with its own LevelMenuManager and all at the scene root.
    /// </summary>
    private static void LevelMenu()
    {
        for (int n = 1; n <= 10; n++)
        {
            GameObject button = new GameObject("Btn" + n);
            button.AddComponent<Button>().interactable = false;
            button.AddComponent<LevelMenuManager>();
        }
    }

    private static void SuccessScene()
    {
        new GameObject("SuccessScreen").AddComponent<SuccessScreenManager>();
        new GameObject("NextSceneButton").AddComponent<Button>();
    }

    /// <summary>
    /// SetParent runs before localPosition is set so that x and y count from the parent:
    /// GravityField at (0, 0) under a Planet at (-8, -4) ends at (-8, -4) in the world. A null
    /// parent keeps the object at the root, where local and world positions agree.
    /// </summary>
    private static GameObject Make(string name, GameObject parent, float x, float y, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.SetParent(parent?.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    private static void Circle(GameObject go, float radius, bool isTrigger)
    {
        CircleCollider2D collider = go.AddComponent<CircleCollider2D>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
    }

    /// <summary>
    /// Every level has this layout: the rocket starts at the bottom and flies up, the end is up
    /// and to the right, and the planet and the fogs wait off its path.
    /// </summary>
    private static void Level()
    {
        GameObject camera = Make("Main Camera", null, 0, 0, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        // A size of 6 shows 12 units of height, which at the screen's 1280 by 720 is about 21.3
        // units of width.
        camera.AddComponent<Camera>().orthographicSize = 6;
        GameObject background = Make("Background", null, 0, 0);
        // Nothing is drawn, so the background's 40 by 24 bounds about the origin are set by hand
        // before CameraMovement is given it.
        background.AddComponent<Renderer>().bounds = new Bounds(Vector3.zero, new Vector3(40, 24, 0));
        camera.AddComponent<CameraMovement>().boundaryObject = background;

        GameObject rocket = Make("Rocket", null, 0, 0, "RocketTag");
        rocket.AddComponent<RocketMovement>().weight = 1;
        // The collider sits on the RocketSprite child, so the physics step sends its messages to
        // this child's behaviours, not to RocketMovement on Rocket.
        GameObject sprite = Make("RocketSprite", rocket, 0, 0, "RocketColliderTag");
        sprite.AddComponent<Animator>();
        Circle(sprite, 0.3f, false);
        sprite.AddComponent<RocketRotator>();

        GameObject start = Make("Start", null, 0, -5);
        Make("Start_Point", start, 0, 0);
        GameObject end = Make("End", null, 5, 4);
        end.AddComponent<Ender>();
        Circle(end, 1, true);

        GameObject planets = Make("PlanetManager", null, 0, 0);
        // From (-8, -4) the planet is 8 units from the line x = 0, beyond its field's 6 plus the
        // rocket's 0.3. The fogs below are likewise 4 or 8 units off that line, against 1.5 plus
        // 0.3.
        GameObject planet = Make("Planet", planets, -8, -4);
        planet.AddComponent<PlanetMover>();
        planet.AddComponent<EndCollider>();
        planet.AddComponent<Rigidbody2D>();
        Circle(planet, 1, false);
        GameObject field = Make("GravityField", planet, 0, 0, "GravityField");
        field.AddComponent<PlanetGravity>().weightInMillions = 11000;
        Circle(field, 6, true);

        GameObject obstacles = Make("Obstacles", null, 0, 0);
        GameObject whiteFog = Make("WhiteFog", obstacles, -8, 4, "FogTag");
        whiteFog.AddComponent<WhiteFogController>();
        whiteFog.AddComponent<AudioSource>();
        Circle(whiteFog, 1.5f, true);
        GameObject acidFog = Make("AcidFog", obstacles, -4, 4, "FogTag");
        GameObject acid = Make("AcidCloud", acidFog, 0, 0, "AcidFog");
        acid.AddComponent<AcidFogController>().durabilityFactor = 0.5f;
        acid.AddComponent<AudioSource>();
        Circle(acid, 1.5f, true);
        GameObject orangeFog = Make("OrangeFog", obstacles, 8, -4, "FogTag");
        orangeFog.AddComponent<OrangeFogController>();
        Circle(orangeFog, 1.5f, true);

        GameObject buttons = Make("Buttons", null, 0, 0);
        Make("Button_Editor", buttons, 0, 0).AddComponent<Image>();
        GameObject menu = Make("InGameMenu", null, 0, 0);
        GameObject bar = Make("ProgressBar", null, 0, 0, "ProgressBarTag");
        ProgressBarBehaviour progress = bar.AddComponent<ProgressBarBehaviour>();
        progress.Value = 100;
        progress.Caption = "Durability";
        Make("Filler", bar, 0, 0).AddComponent<RectTransform>().sizeDelta = new Vector2(200, 20);
        Make("Caption", bar, 0, 0).AddComponent<Text>();

        GameObject manager = Make("LevelManager", null, 0, 0);
        // One object holds LevelManager, Editor, an AudioSource and InGameMenuManager, wired by
        // reference to the groups built above.
        LevelManager level = manager.AddComponent<LevelManager>();
        level.planetManager = planets;
        level.obstaclesManager = obstacles;
        level.start = start;
        level.end = end;
        level.rocket = rocket;
        Editor editor = manager.AddComponent<Editor>();
        editor.planetManager = planets;
        editor.planetIcon = new Sprite();
        editor.rocketIcon = new Sprite();
        editor.rocketStartSound = new AudioClip();
        manager.AddComponent<AudioSource>();
        InGameMenuManager inGameMenu = manager.AddComponent<InGameMenuManager>();
        inGameMenu.InGameMenu = menu;
        inGameMenu.Buttons = buttons;
    }

    /// <summary>
    /// The screen pixel under a world point, for the main camera.
    /// </summary>
    public static Vector2 ToScreen(Vector2 world)
    {
        // Camera.main is null in a scene with no active MainCamera, such as the menus, and then
        // this throws.
        Camera camera = Camera.main;
        Vector2 offset = world - (Vector2)camera.transform.position;
        // The inverse of Camera.ScreenToWorldPoint for an unrotated camera; camera z and rotation
        // are ignored. With the Level camera at the origin, (3.5, -3) gives x = (3.5 / 10.67 + 1)
        // * 640 = 850 and y = (-3 / 6 + 1) * 360 = 180.
        return new Vector2((offset.x / (camera.orthographicSize * camera.aspect) + 1) * Screen.width / 2, (offset.y / camera.orthographicSize + 1) * Screen.height / 2);
    }

    /// <summary>
    /// A finger goes down on one world point and slides to another in small steps, one a frame,
    /// then lifts.
    /// </summary>
    public static void Drag(Vector2 from, Vector2 to)
    {
        // Steps of at most 0.25 world units: from (-8, -4) to (3.5, -3) is about 11.54 units, so
        // 46 + 1 = 47 moves. Equal points still give one move with zero delta.
        int steps = (int)((to - from).magnitude / 0.25f) + 1;
        Vector2 last = ToScreen(from);
        Input.touches = new[] { new Touch { position = last, phase = TouchPhase.Began } };
        Application.Frame();
        for (int i = 1; i <= steps; i++)
        {
            // Mapped again each step, with the camera as the last frame left it; at i = steps the
            // point is exactly the target.
            Vector2 next = ToScreen(from + (to - from) * ((float)i / steps));
            Input.touches = new[] { new Touch { position = next, deltaPosition = next - last, phase = TouchPhase.Moved } };
            Application.Frame();
            last = next;
        }
        // The lift shows only as no touches from the next frame on.
        Input.touches = new Touch[0];
    }
}
