/*
 * Builds every scene as it loads and plays the mouse for the example. On its first call, Load sets
 * up the build list and hooks Build onto sceneLoaded; it then loads the scene and runs one frame,
 * and Build fills the fresh scene with named, tagged objects. Drag, Release and Shoot combine
 * MouseAt, Input and Run into presses, moves and releases. MouseAt maps world positions to pixels
 * through the current main camera, so these need a level's camera to exist.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host's part: builds each scene as the Unity scenes join the scripts, and plays the mouse.
public static class Scenes
{
    /// <summary>
    /// Seconds per frame handed to Engine.Frame, which is 50 frames a second.
    /// </summary>
    public const float FrameTime = 0.02f;

    public static void Load(string scene)
    {
        // An empty build list means this is the first call, so the list and the handler are set
        // only once; later loads don't subscribe Build again, which would build each scene twice.
        if (SceneManager.sceneCountInBuildSettings == 0)
        {
            SceneManager.scenesInBuild = new[] { "Menu", "Level1", "Level2" };
            SceneManager.sceneLoaded += Build;
        }
        // The stub's LoadScene destroys the old objects and raises sceneLoaded before it returns,
        // so Build has made the scene by the time Run plays its first frame.
        SceneManager.LoadScene(scene);
        Run();
    }

    public static void Run(int frames = 1)
    {
        for (int i = 0; i < frames; ++i)
            Engine.Frame(FrameTime);
    }

    public static Vector3 At(string name)
    {
        // Throws NullReferenceException when no live object has that name, since Find then gives
        // null.
        return GameObject.Find(name).transform.position;
    }

    public static void MouseAt(Vector3 world)
    {
        var cam = Camera.main;
        // 720 pixels over a height of 10 units at orthographicSize 5 gives 72 pixels per unit.
        float pixelsPerUnit = cam.pixelHeight / (2 * cam.orthographicSize);
        Vector3 centre = cam.transform.position;
        // This is the inverse of the stub camera's ScreenToWorldPoint: with the camera at (0,0),
        // world (-5,-1) becomes x -5·72+640 = 280 and y -72+360 = 288.
        Input.mousePosition = new Vector3((world.x - centre.x) * pixelsPerUnit + cam.pixelWidth / 2f,
            (world.y - centre.y) * pixelsPerUnit + cam.pixelHeight / 2f, 0);
    }

    // A press at from, then the mouse held and moved to to over the frames.
    public static void Drag(Vector3 from, Vector3 to, int frames)
    {
        MouseAt(from);
        Input.PressMouse(0);
        // The press gets a frame of its own before any move, so it is seen as a button-down at the
        // start point.
        Run();
        for (int i = 1; i <= frames; ++i)
        {
            // i counts from 1 so that the last step lands exactly on to; with frames 0 the loop is
            // skipped and no division happens.
            MouseAt(from + (to - from) * ((float)i / frames));
            Run();
        }
    }

    // Releases the mouse and gives the newest projectile, a shot's clone if one was fired.
    public static GameObject Release()
    {
        Input.ReleaseMouse(0);
        Run();
        return GameObject.FindGameObjectWithTag("Projectile");
    }

    public static GameObject Shoot(Vector3 drag, int frames = 3)
    {
        Vector3 player = At("Player");
        Drag(player, player + drag, frames);
        return Release();
    }

    static void Build(Scene scene)
    {
        Console.WriteLine($"-- scene {scene.name} (build index {scene.buildIndex}) loaded");
        // Every scene gets the Canvas with ButtonTestScript, and Menu gets nothing else.
        Make("Canvas", Vector3.zero).AddComponent<ButtonTestScript>();
        if (scene.name == "Menu")
            return;

        // Camera.main finds the camera by this tag.
        var camera = Make("Main Camera", new Vector3(0, 0, -10), tag: "MainCamera");
        var cam = camera.AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 5;
        camera.AddComponent<CameraController>();
        camera.AddComponent<PinchZoom>();
        var ground = Make("Ground", new Vector3(0, -3, 0));
        var at = new Vector3(-5, -1, 0);
        var player = Make("Player", at, tag: "Player");
        var launcher = Make("Launcher", at, player);
        launcher.AddComponent<LineRenderer>();

        // Level2 shares the camera, ground, player and launcher, then adds its own launcher
        // scripts and a Trajectory, and returns before any of Level1's objects are made.
        if (scene.name == "Level2")
        {
            player.AddComponent<Collider2D>();
            var clickCS2 = launcher.AddComponent<ClickDetectionCS2>();
            clickCS2.velocityScale = 3;
            clickCS2.normalShot = Prefab("Snowball");
            clickCS2.chargedShot = Prefab("ChargedShot");
            var trajectory = Make("Trajectory", at, player);
            trajectory.AddComponent<LineRenderer>();
            trajectory.AddComponent<LineRenderCS2>().groundRef = ground;
            return;
        }

        launcher.AddComponent<LineRenderCS2>().groundRef = ground;
        var click = launcher.AddComponent<ClickDetection>();
        click.velocityScale = 3;
        click.projectile = Prefab("Snowball");
        click.chargedShot = Prefab("ChargedShot");
        var dragLimit = Make("DragLimit", at, player);
        dragLimit.AddComponent<LineRenderer>();
        dragLimit.AddComponent<DragLimitTest>();
        var chargeBar = Make("ChargeBar", at, player);
        chargeBar.AddComponent<LineRenderer>();
        chargeBar.AddComponent<ChargeBar>();
        // Parented to the charge bar, not to the player.
        var progression = Make("Progression", at, chargeBar);
        progression.AddComponent<LineRenderer>();
        progression.AddComponent<ProgressionBar>();

        var level = Make("Level", Vector3.zero).AddComponent<LevelController>();
        level.elfs = new GameObject[4];
        for (int i = 0; i < 4; ++i)
        {
            level.elfs[i] = Make("Elf" + i, new Vector3(2 + i, -2.5f, 0));
            level.elfs[i].AddComponent<TheElf>();
            level.elfs[i].AddComponent<Collider2D>();
        }

        // WithIce returns the root, so the trampolene and dynamic pillar become children of
        // IceChain, not of its Ice.
        var chain = WithIce(Make("IceChain", new Vector3(1, 2, 0), tag: "Icechain"));
        var trampolene = Make("Trampolene", new Vector3(0, 1, 0), chain);
        trampolene.AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        trampolene.AddComponent<TrampoleneController>();
        // This object and the Pillar both carry the DynamicPillar tag.
        var dynamicPillar = Make("DynamicPillar", new Vector3(2, 1, 0), chain, "DynamicPillar");
        dynamicPillar.AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        dynamicPillar.AddComponent<Collider2D>();
        dynamicPillar.AddComponent<DynamicPillar>();

        WithIce(Make("IceWall", new Vector3(5, -1, 0), tag: "Breakable"));
        var pillar = Make("Pillar", new Vector3(2, -1, 0), tag: "DynamicPillar");
        pillar.AddComponent<Collider2D>();
        pillar.AddComponent<PillarController>();

        var blower = Make("Blower", new Vector3(7, -2, 0));
        blower.AddComponent<Blower>();
        var trigger = Make("Trigger", new Vector3(6.5f, -2, 0), blower);
        trigger.AddComponent<Collider2D>();
        trigger.AddComponent<BlowerTrigger>();
        Make("Spawn", new Vector3(7.5f, -1.5f, 0), blower).AddComponent<BlowerSpawn>().spawnObject = Prefab("Woodchip");
    }

    static GameObject Make(string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = position;
        obj.transform.parent = parent?.transform;
        return obj;
    }

    // Gives the root its breakable "Ice": a trigger collider with IceBreakable.
    static GameObject WithIce(GameObject root)
    {
        var ice = Make("Ice", root.transform.position, root);
        ice.AddComponent<Collider2D>().isTrigger = true;
        ice.AddComponent<IceBreakable>();
        return root;
    }

    // A prefab asset, kept out of the camera's view.
    static GameObject Prefab(string name)
    {
        // Each prefab is a live, Projectile-tagged object parked at y -100, so tag searches can
        // return a prefab itself when no clone is newer.
        var prefab = Make(name, new Vector3(0, -100, 0), tag: "Projectile");
        prefab.AddComponent<ProjectileController>();
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<Collider2D>();
        return prefab;
    }
}
