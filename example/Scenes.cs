/*
 * Builds the game's scenes in code for UnityPlayer: the order of All gives the scene indices, Menu
 * at 0 and GamePlay at 1. Launch puts the settable static fields of the assembly holding UIManager
 * back to their defaults. UnityPlayer.Launch then builds scene 0 and sends Awake, and by default
 * one frame follows so that Start runs. Menu and GamePlay create their objects through Obj, Add
 * and Bar and wire their scripts' fields. Both end in Shared, which adds the level tables, ads and
 * analytics to the scene being built.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity editor's part: builds the game's two scenes, "Menu" and "GamePlay", in code,
/// every field that the scripts use set as the Inspector would, with plain data for four levels
/// and three guns.
/// </summary>
public static class Scenes
{
    public static readonly (string, Action)[] All = { ("Menu", Menu), ("GamePlay", GamePlay) };

    /// <summary>A fresh launch of the game in the menu, up to its first frame unless told otherwise.</summary>
    public static void Launch(bool firstFrame = true)
    {
        // A new process starts with the scripts' static fields at their defaults.
        foreach (var field in typeof(UIManager).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly))
        {
            // Consts and readonly fields are left out; every other static gets its type's default,
            // such as 0 for an int or null for a reference.
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        UnityPlayer.Launch(All);
        // Only UnityPlayer.Frame sends Start, so with false the scene is built and awoken but no
        // script has started.
        if (firstFrame) UnityPlayer.Frame();
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        // Only the parent link is set; activeInHierarchy follows transform.parent upward, so an
        // inactive parent hides its whole subtree from Start, Update and GameObject.Find.
        if (parent != null) o.transform.parent = parent.transform;
        // Deactivation comes after registration, so an inactive object still gets Awake from the
        // scene load, but Start and Update wait until it and every parent are active.
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Image Bar(string name, GameObject parent)
    {
        var bar = Add<Image>(name, parent);
        bar.fillAmount = 0f;
        return bar;
    }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// Six values, step(i) for i from 0 to 5; the lambda's return type picks the int or float
    /// version, e.g. Steps(i =&gt; 150 * i) gives 0, 150, 300, 450, 600, 750.
    /// </summary>
    static int[] Steps(Func<int, int> step) { return Enumerable.Range(0, 6).Select(step).ToArray(); }

    static float[] Steps(Func<int, float> step) { return Enumerable.Range(0, 6).Select(step).ToArray(); }

    static void Menu()
    {
        var music = Obj("Music").AddComponent<AudioSource>();
        var coins = Add<Text>("Coins", null);
        var ui = Obj("UIManager");
        ui.AddComponent<AudioSource>();
        var m = ui.AddComponent<UIManager>();
        m.click = Clip("click");
        m.music = music;
        m.MainMenu = Obj("MainMenu");
        m.Shop = Obj("Shop", null, false);
        m.Armour = Obj("Armour", m.Shop, false);
        m.Weapons = Obj("Weapons", m.Shop, false);
        m.Medic = Obj("Medic", m.Shop, false);
        m.LevelSelection = Obj("LevelSelection", null, false);
        m.WatchVideo = Obj("WatchVideo", null, false);
        m.Settings = Obj("Settings", null, false);
        m.mysound = Add<Toggle>("SoundToggle", m.Settings);
        m.mymusic = Add<Toggle>("MusicToggle", m.Settings);
        m.Exit = Obj("Exit", null, false);
        m.LoadingScreen = Obj("LoadingScreen", null, false);
        m.LoadingBar = Bar("LoadingBar", m.LoadingScreen);

        var shop = Obj("LevelManager");
        shop.AddComponent<AudioSource>();
        var l = shop.AddComponent<LevelManager>();
        l.click = Clip("click");
        l.CoinsBar = coins;
        l.ArmourBar = Add<Text>("ArmourCount", m.Armour);
        l.HealthBar = Add<Text>("MedicCount", m.Medic);
        l.Guns = new[] { "Pistol", "Rifle", "Shotgun" }.Select(g => Obj(g, m.Weapons, false)).ToArray();
        l.Bullets = Bar("BulletsBar", m.Weapons);
        l.CurrentBullet = Add<Text>("BulletsText", m.Weapons);
        l.Damage = Bar("DamageBar", m.Weapons);
        l.CurrentDamage = Add<Text>("DamageText", m.Weapons);
        l.ClipSize = Bar("ClipSizeBar", m.Weapons);
        l.CurrentClipSize = Add<Text>("ClipSizeText", m.Weapons);
        l.Reloading = Bar("ReloadingBar", m.Weapons);
        l.CurrentReloadingSpeed = Add<Text>("ReloadingText", m.Weapons);
        l.UpgradePopUp = Obj("UpgradePopUp", m.Weapons, false);
        l.upgradeText = Add<Text>("UpgradeText", l.UpgradePopUp);
        // Upgrade steps 0 to 5: a gun's stats at each step, and the coins it costs to reach each step.
        l.gunsprice = new[] { 100, 150, 200 }.Select(p => Steps(i => p * i))
            .Select(s => new LevelManager.GunsPrice { Bullets = s, Damage = s, ClipSize = s, ReloadingSpeed = s }).ToArray();
        // Each tuple is a gun's step-0 bullets, damage, clip size and reload time; the second
        // tuple gives bullets 90 to 190, damage 15 to 25, clip size 30 to 40 and reload time 2.5
        // down to 1.25.
        l.GunUpgrade = new[] { (60, 10f, 8, 2f), (90, 15f, 30, 2.5f), (40, 40f, 6, 3f) }
            .Select(g => new LevelManager.GunsUpgrades
            {
                BulletsValue = Steps(i => g.Item1 + 20 * i),
                DamageValue = Steps(i => g.Item2 + 2f * i),
                ClipSizeValue = Steps(i => g.Item3 + 2 * i),
                ReloadingSpeedValue = Steps(i => g.Item4 - 0.25f * i),
            }).ToArray();
        l.Locker = Enumerable.Range(1, 4).Select(i => Obj("Locker" + i, m.LevelSelection)).ToArray();
        l.LevelTitle = Add<Text>("LevelTitle", m.LevelSelection);
        l.LevelDes = Add<Text>("LevelDes", m.LevelSelection);
        l.play = Add<Button>("Play", m.LevelSelection);
        l.GiftPopUp = Obj("GiftPopUp", null, false);
        l.GiftRecover = Add<Text>("GiftText", l.GiftPopUp);
        // Each item's value and cost arrays hold three entries in the same order, e.g. index 1 is
        // 3 medic kits for 250 coins.
        l.MedicKitsValues = new[] { 1, 3, 5 };
        l.MedicKitsCost = new[] { 100, 250, 400 };
        l.ArmoursValues = new[] { 25, 50, 100 };
        l.ArmoursCost = new[] { 200, 350, 600 };
        l.GrenadesValues = new[] { 2, 5, 10 };
        l.GrenadesCosts = new[] { 50, 100, 180 };
        // Awake goes out in creation order, so the objects Shared makes are awoken after this
        // scene's UI scripts.
        Shared();
    }

    static void GamePlay()
    {
        var hud = Obj("GameUI");
        hud.AddComponent<AudioSource>();
        var g = hud.AddComponent<GameUI>();
        g.click = Clip("click");
        g.playerDmgSound = Clip("player hurt");
        g.playerDeadSound = Clip("player dies");
        g.kills = Add<Text>("Kills", hud);
        g.armours = Add<Text>("Armour", hud);
        g.health = Add<Text>("Health", hud);
        g.CurrentCoinsText = Add<Text>("EarnedCoins", hud);
        g.playerControllerObj = Obj("Player");
        g.damage = Add<Image>("DamageOverlay", null, false);
        g.Hint = Add<Text>("Hint", Obj("HintBox", Obj("GameHint")));
        g.PauseMenu = Obj("PauseMenu", null, false);
        g.GameOver = Obj("GameOver", null, false);
        g.GameCompleted = Obj("GameCompleted", null, false);
        g.EarnedCoinsText = Add<Text>("EarnedCoinsTotal", g.GameCompleted);
        g.LevelCoinsText = Add<Text>("LevelCoins", g.GameCompleted);
        g.LevelsCoins = new[] { 100, 200, 300, 400 };
        g.loadingPanel = Obj("LoadingPanel", null, false);
        g.loadingbar = Bar("LoadingBar", g.loadingPanel);

        // GameNotifications sits on the GameUI object because NotifyButton reaches GameUI through
        // GetComponent on its own object.
        var n = hud.AddComponent<GameNotifications>();
        n.NotifyPanel = Obj("Notification", null, false);
        n.Title = Add<Text>("NotifyTitle", n.NotifyPanel);
        n.Message = Add<Text>("NotifyMessage", n.NotifyPanel);
        n.ButtonText = Add<Text>("NotifyButtonText", Add<Button>("NotifyButton", n.NotifyPanel).gameObject);
        Shared();
    }

    /// <summary>What both scenes hold: the level tables, the ad service and analytics.</summary>
    static void Shared()
    {
        var lp = Obj("LevelProgression").AddComponent<LevelProgression>();
        // Level L reads index L - 1, so a wave of level 1 holds 2 + 1 + 1 = 4 zombies and one of
        // level 4 holds 5 + 3 + 2 = 10.
        lp.Idle_count = new[] { 2, 3, 4, 5 };
        lp.Loiter_count = new[] { 1, 2, 2, 3 };
        lp.Patrol_count = new[] { 1, 1, 2, 2 };
        // Prefabs leave the object list, so frames never reach them, scene loads never destroy
        // them and only their Instantiate clones act.
        lp.IdleZombie = UnityPlayer.Prefab("IdleZombie");
        lp.LoiterZombie = UnityPlayer.Prefab("LoiterZombie");
        lp.PatrolZombie = UnityPlayer.Prefab("PatrolZombie");

        var ads = Obj("Ads").AddComponent<GoogleMobileAdsImplement>();
        ads.AwardPanel = Obj("AwardPanel", ads.gameObject, false);
        ads.CallBacks = Add<Text>("CallBacks", ads.AwardPanel);
        Obj("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
    }
}
