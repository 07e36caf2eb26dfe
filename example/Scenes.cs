// The example's scenes, built in code in place of the engine's scene files, with each script's
// fields set as the Inspector would: "Menu", "Level N", and an empty scene for any other name
// (the Help scene has no content here).
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build runs inside EngineHost.Load while Awake and OnEnable are held back. Every field set here
/// is therefore in place before any script's Awake, which runs only once the load enables the
/// active roots.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Only "Menu" and names starting with "Level " build anything, so any other name loads an
    /// empty scene. The number after "Level " is not read, so every level gets the same layout.
    /// </summary>
    public static void Build(string name)
    {
        if (name == "Menu")
            Common(UIManager.DefaultPage.showMenu);
        else if (name.StartsWith("Level "))
            Level();
    }

    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each component gets an object of its own, named for it, under the given parent.
    /// </summary>
    static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// The AdManager, the RPlayer and the UI canvas with its pages, each page hidden until
    /// UIManager shows it.
    /// </summary>
    static void Common(UIManager.DefaultPage page)
    {
        // Created first, so when the load enables the roots in creation order, AdManager's Awake
        // sets its instance before any behaviour on the Canvas wakes.
        Add<AdManager>("AdManager", null);
        RPlayer player = Add<RPlayer>("RPlayer", null);
        player.music = new AudioClip("music", 60);
        player.ParallelClip1 = new AudioClip("click", 0.2f);

        UIManager ui = Add<UIManager>("Canvas", null);
        ui.showingpage = page;
        Transform canvas = ui.transform;

        // Pages start inactive, and Enable only walks active children, so a page's Awake and
        // OnEnable wait until UIManager activates it.
        Menu menu = Add<Menu>("Menu", canvas, false);
        Transform t = menu.transform;
        menu.title = Make("title", t);
        menu.playbtn = Make("play", t);
        menu.mg = Make("moregames", t);
        menu.rateit = Make("rateus", t);
        menu.aud = Make("sound", t);
        menu.OnBtn = Make("On", menu.aud.transform);
        menu.OffBtn = Make("Off", menu.aud.transform);
        menu.ach = Make("achievements", t);
        menu.lb = Make("leaderboards", t);
        menu.vid = Make("video", t);
        // The UIManager page fields hold the GameObjects, not the scripts, and Program.Screen
        // reads their activeSelf.
        ui.Menu = menu.gameObject;

        Setting setting = Add<Setting>("Setting", canvas, false);
        setting.OnBtn = Make("On", setting.transform);
        setting.OffBtn = Make("Off", setting.transform);
        ui.Setting = setting.gameObject;

        Shop shop = Add<Shop>("Shop", canvas, false);
        t = shop.transform;
        shop.title = Make("title", t);
        shop.backbtn = Make("back", t);
        shop.icn1 = ShopIcon("noads", t, out shop.txt1);
        shop.icn2 = ShopIcon("allbikes", t, out shop.txt2);
        shop.icn3 = ShopIcon("alllevels", t, out shop.txt3);
        shop.icn4 = ShopIcon("bundle", t, out shop.txt4);
        ui.Shop = shop.gameObject;

        SelectLevel levels = Add<SelectLevel>("LevelSelection", canvas, false);
        t = levels.transform;
        levels.title = Make("title", t);
        levels.backbtn = Make("back", t);
        levels.coins = Make("coins", t);
        levels._displaycoins = levels.coins.AddComponent<Text>();
        levels.watchvid = Make("video", t);
        levels.unlockbtn = Add<Button>("unlockall", t);
        levels.icns = Make("icons", t);
        levels.content = Make("content", levels.icns.transform);
        levels.LRoot = Make("LRoot", levels.content.transform);
        // There are 25 icons, Level1 to Level25, under LRoot. vids[i] is the hidden "videos" child
        // of icon i + 1 (vids[0] belongs to Level1), holding a badge with a count Text.
        levels.vids = new GameObject[25];
        for (int i = 0; i < 25; i++)
        {
            Transform icon = Add<Button>("Level" + (i + 1), levels.LRoot.transform).transform;
            Make("lock", icon);
            levels.vids[i] = Make("videos", icon, false);
            Add<Text>("count", Make("badge", levels.vids[i].transform).transform);
        }
        ui.LevelSelection = levels.gameObject;

        Upgrade upgrade = Add<Upgrade>("Upgrade", canvas, false);
        t = upgrade.transform;
        upgrade.title = Make("title", t);
        upgrade.back = Make("back", t);
        upgrade.watchvid = Make("video", t);
        upgrade.coins = Make("coins", t);
        upgrade._displaycoins = upgrade.coins.AddComponent<Text>();
        upgrade.prev = Add<Button>("prev", t);
        upgrade.nxt = Add<Button>("next", t);
        upgrade.unlockall = Add<Button>("unlockall", t);
        // There are 19 bikes, so bikes[i] and lockrs[i] belong to bike i + 1, matching
        // GameManager's 1-based numbers. Each overlay has a "locked" and an "unlocked" child.
        upgrade.bikes = new GameObject[19];
        upgrade.lockrs = new GameObject[19];
        for (int i = 0; i < 19; i++)
        {
            upgrade.bikes[i] = Make("Bike" + (i + 1), t);
            upgrade.lockrs[i] = Make("overlay" + (i + 1), t);
            Make("locked", upgrade.lockrs[i].transform);
            Make("unlocked", upgrade.lockrs[i].transform);
        }
        upgrade.vtext = new Text[0];
        // These three Images are the stat bars; each starts with a fillAmount of 1.
        SetField(upgrade, "statBars", new[] { Add<Image>("stat1", t), Add<Image>("stat2", t), Add<Image>("stat3", t) });
        SetField(upgrade, "hiddenInapp", Make("inapp", t));
        ui.Upgrade = upgrade.gameObject;

        ui.Pause = Add<Pause>("Pause", canvas, false).gameObject;
        // Fail, Complete and Loading carry no script, so showing them runs nothing.
        ui.Fail = Make("Fail", canvas, false);
        ui.Complete = Make("Complete", canvas, false);
        ui.Loading = Make("Loading", canvas, false);
    }

    /// <summary>
    /// A shop icon: a Button with three children, the first its label.
    /// </summary>
    static GameObject ShopIcon(string name, Transform parent, out Text label)
    {
        GameObject icon = Add<Button>(name, parent).gameObject;
        label = Add<Text>("label", icon.transform);
        // The label text starts as the icon's name, e.g. "noads".
        label.text = name;
        Make("price", icon.transform);
        Make("badge", icon.transform);
        return icon;
    }

    /// <summary>
    /// A private [SerializeField] field, as the Inspector sets it.
    /// </summary>
    static void SetField(object target, string field, object value)
    {
        // Only non-public instance fields are found. A wrong name makes GetField return null, and
        // the call then throws a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static void Level()
    {
        // No page is shown at the start of a level.
        Common(UIManager.DefaultPage.None);
        GameObject trigger = Make("PlaneTrigger", null);
        trigger.AddComponent<PlaneController>();
        // The plane is a child of the trigger root, which stays at the origin, so its local and
        // world positions match.
        BezierController plane = Add<BezierController>("Plane", trigger.transform);
        // Three points give a quadratic curve. At t = 0.5 (2 of the 4 seconds), the steps give
        // (-30, 35, 0) and (30, 35, 0), then (0, 35, 0).
        plane.points = new[] { new Vector3(-60, 20, 0), new Vector3(0, 50, 0), new Vector3(60, 20, 0) };
        plane.transform.localPosition = plane.points[0];
        // Their OnTriggerEnter runs only when tapped, e.g. "LCCheck.OnTriggerEnter bike"; Program
        // then passes a new Collider of that name.
        Add<CheckPointController>("CheckPoint", null);
        Add<LCCheck>("FinishLine", null);
        // The Material is set before the load's Awake, and its colour starts as all zeros.
        Add<UpgradeColors>("Bike", null).mat = new Material();
    }
}
