/*
 * Builds the scenes the start can load. Register maps each scene name to a builder, and
 * Engine.Load runs that builder after clearing the old scene, so every GameObject made here joins
 * the new scene. Each builder makes objects and hands them, with the shared assets, to the scene's
 * script through its public fields. Scripts get Awake and Start only after the builder returns.
 * Objects are made in the order that Find, tag lookups and the printed screen go through them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code with just the objects that the scripts look up or are given. Sprites
/// and the click are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Sprites and the clip are not GameObjects, so Load never destroys them and every scene shares
    /// the same ones. Their names are what the screen and tests read.
    /// </summary>
    static readonly Sprite on = new Sprite { name = "on" }, off = new Sprite { name = "off" };
    static readonly AudioClip click = new AudioClip { name = "click" };

    public static void Register()
    {
        Engine.Scenes["MainMenu"] = MainMenu;
        Engine.Scenes["Missions"] = MissionSelect;
        // All six mission names share one builder, so every mission scene is built alike.
        foreach (var mission in new[] { "GamePlay1", "GamePlay4", "scene4", "scene2", "scene3", "GamePlay3" })
            Engine.Scenes[mission] = Mission;
    }

    static GameObject Make(string name, bool active = true, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        obj.SetActive(active);
        return obj;
    }

    /// <summary>An object whose looping source plays from the start, as one set to play on awake.</summary>
    static GameObject Looping(string name, string tag = "Untagged", bool active = true)
    {
        var obj = Make(name, active, tag);
        // Play runs even when the object is inactive, so a hidden helicopter still reports its
        // audio as playing.
        obj.AddComponent<AudioSource>().Play();
        return obj;
    }

    static Button MakeButton(string name)
    {
        var obj = Make(name);
        // The Image is added first so that Button.image, which looks up the object's Image, finds
        // it.
        obj.AddComponent<Image>();
        return obj.AddComponent<Button>();
    }

    static void MainMenu()
    {
        var menu = Make("Menu").AddComponent<MainMenuController>();
        // Only the Gunship starts active. The other helicopters are hidden.
        menu.Appache = Looping("Gunship", "Player");
        menu.Tiger = Looping("Tiger", "Player", false);
        menu.Cobra = Looping("Cobra", "Player", false);
        menu.Havoc = Looping("havoc", "Player", false);
        menu.Mi17 = Looping("mi17showcase", "Player", false);
        Looping("FighterAI");
        Looping("Mi24");
        Looping("Main Camera", "MainCamera").AddComponent<Camera>();
        menu.MenuBar = Make("MenuBar");
        menu.quitdialog = Make("quitdialog", false);
        menu.Videodialog = Make("Videodialog", false);
        menu.SettingDialauge = Make("SettingDialauge", false);
        menu.dollars = Make("dollars").AddComponent<Text>();
        menu.soundButton = MakeButton("soundButton");
        menu.calliberationButton = MakeButton("calliberationButton");
        menu.S_on = on;
        menu.S_off = off;
        menu.click = click;
    }

    static void MissionSelect()
    {
        var select = Make("MissionSelect").AddComponent<Missions>();
        select.Loadingtext = Make("Loadingtext").AddComponent<Text>();
        select.LoadingBar = Make("LoadingBar").AddComponent<Image>();
        // The bar starts at zero width. Show prints its x scale, since it has no sprite.
        select.LoadingBar.rectTransform.localScale = new Vector3(0, 1, 1);
        select.Lock1a = Make("Lock1a");
        select.Lock2a = Make("Lock2a");
        select.Lock2 = Make("Lock2");
        select.Lock3 = Make("Lock3");
        select.Lock4 = Make("Lock4");
        select.click = click;
    }

    static void Mission()
    {
        var mission = Make("Mission");
        mission.AddComponent<MissionCompleteController>().Targetcounter = Make("Targetcounter").AddComponent<Text>();
        mission.AddComponent<Pause>().MissionCompletePanel = Make("MissionComplete", false);
        Make("Player", tag: "Player").AddComponent<RadarSystem>();
        // These are three objects tagged cub. The tests expect the target counter to show how many
        // are left, out of three.
        for (int i = 1; i <= 3; i++) Make("cub" + i, tag: "cub");
    }
}
