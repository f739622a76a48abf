/*
 * Register binds build index 0 to MainMenu and 2 to 6 to Arcade, which Host.Load runs after
 * clearing the old scene. Each builder creates its objects, links by hand the fields that two
 * scripts must share, lets Host.Wire fill the rest, and then hides the panels that start closed.
 * Both builders call StorePanel, so stats and store are rebuilt on every load and point at the
 * latest scene's objects, while menu keeps the destroyed menu object once an arcade level is up.
 */
using UnityEngine;

/// <summary>
/// Builds what the main menu (scene 0, with its store panel) and the arcade levels (scenes 2-6) hold, wired as those
/// scenes wire them, and registers the builders with the stand-in engine.
/// </summary>
public static class Scenes
{
    public static LiveMenu menu;
    public static GameController game;
    public static StatsControl stats;
    public static Store store;
    public static FireButton fireButton;
    public static mapTrigger map;

    public static void Register()
    {
        Host.scenes[0] = MainMenu;
        // The five arcade levels share one builder and hold the same objects; no builder is
        // registered for 1, so loading it leaves the scene empty.
        for (int n = 2; n <= 6; n++) Host.scenes[n] = Arcade;
    }

    static void Hide(params GameObject[] panels)
    {
        foreach (var p in panels) p.SetActive(false);
    }

    /// <summary>A model whose first child carries the renderer that takes an arrow's material.</summary>
    static GameObject Model(string name)
    {
        var model = new GameObject(name);
        // The mesh is the model's only child, so FireButton.ArrowChange's GetChild(0) finds this
        // renderer.
        new GameObject(name + "Mesh").AddComponent<Renderer>().transform.parent = model.transform;
        return model;
    }

    /// <summary>The stats and the store panel with its script, the arrow preview model and the five arrow materials.</summary>
    static void StorePanel()
    {
        stats = new GameObject("StatsControl").AddComponent<StatsControl>();
        var panel = new GameObject("storeGrafix");
        panel.AddComponent<AudioSource>();
        store = panel.AddComponent<Store>();
        // One object is both Store's and StatsControl's storeGrafix, so either script showing or
        // hiding it moves the same panel.
        store.storeGrafix = stats.StoreGrafix = panel;
        store.statsCtrl = stats;
        store.arrow1 = Model("arrow1");
        store.arrow1.transform.parent = panel.transform;
        store.arrowsNew = new Material[5];
        // Indices 0 to 4 only; FireButton.ArrowChange sends arrow 5 to index 0, so every
        // weaponCountArrow from 0 to 5 finds a material.
        for (int i = 0; i < 5; i++) store.arrowsNew[i] = new Material { name = "arrow" + i };
    }

    static void MainMenu()
    {
        StorePanel();
        var o = new GameObject("LiveMenu");
        o.AddComponent<AudioSource>();
        menu = o.AddComponent<LiveMenu>();
        menu.Details = new GameObject[5];
        for (int i = 0; i < 5; i++) menu.Details[i] = new GameObject("Details" + (i + 1));
        menu.storeGrafix = store.storeGrafix;
        // Wire creates menu's unset fields, storeCam and playerCam among them, so it has to run
        // before those are copied to store.
        Host.Wire(menu);
        store.storeCam = menu.storeCam;
        store.playerCam = menu.playerCam;
        // Wire fills only fields that are still null, so the links set above survive.
        Host.Wire(stats);
        Host.Wire(store);
        Hide(stats.BundlesGrafix, stats.enufPrctsDialog, store.EmptyDialog, store.AboutDialog);
        Hide(menu.Details);
        // Wire creates these objects active; hiding them afterwards leaves only the menu's front
        // screen shown.
        Hide(menu.storeGrafix, menu.storeCam, menu.selectionIMG, menu.ArcadeSelection, menu.loadingImg, menu.quitDialog, menu.ArcadeHover, menu.PracticeHover);
    }

    static void Arcade()
    {
        var g = new GameObject("GameController");
        g.AddComponent<AudioSource>();
        game = g.AddComponent<GameController>();
        StorePanel();
        var storeGrafix = store.storeGrafix;
        var fire = new GameObject("fireButton");
        fireButton = fire.AddComponent<FireButton>();

        game.storeGrafix = storeGrafix;
        game.fireButton = fire;
        // Each chained assignment hands game and store one shared object, so a camera or bar
        // switched by either script is the one the other sees.
        game.TopBar = store.topBar = new GameObject("TopBar");
        game.playerCam = store.playerCam = new GameObject("playerCam");
        game.storeCam = store.storeCam = new GameObject("storeCam");
        game.bundlePkgs = stats.BundlesGrafix = new GameObject("bundlePkgs");
        stats.gameController = store.gameController = game;
        store.fireButton = fireButton;
        fireButton.arrow1 = Model("FireArrow");
        fireButton.arrow2 = new GameObject("FireArrowFree");
        // The fire button and the store preview read one array, so an index gives the same
        // material in both.
        fireButton.arrowsNew = store.arrowsNew;
        Host.Wire(game);
        Host.Wire(stats);
        Host.Wire(store);
        Hide(storeGrafix, game.storeCam, game.bundlePkgs, game.weaponGrafix, game.noArrowDialog, game.rcmndWeaponDialog, store.EmptyDialog, store.AboutDialog, stats.enufPrctsDialog);

        // Named ArcherPlayer because scripts look the player up by that name, as ArcherEnemyAI's
        // GameObject.Find does.
        new GameObject("ArcherPlayer").AddComponent<Animation>();
        var m = new GameObject("map");
        m.transform.position = new Vector3(1, 0, 0);
        map = Host.Wire(m.AddComponent<mapTrigger>());
    }
}
