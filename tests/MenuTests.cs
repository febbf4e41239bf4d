/*
 * Checks the menu scene as the first frame leaves it, then presses UIManager and LevelManager
 * commands. It reads which screens, pop-ups and guns are shown, along with the texts and the
 * prefs. Screens names every menu screen and pop-up, and Visible returns the active ones in that
 * order, so each expected string is a space-separated subset of it. Shop prices and upgrade quotes
 * are checked through the coins left after each purchase.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu scene, UIManager and LevelManager.</summary>
public class MenuTests : GameTest
{
    static readonly string[] Screens = { "MainMenu", "Shop", "Armour", "Weapons", "Medic", "LevelSelection", "Settings", "Exit", "WatchVideo" };

    [Fact]
    public void MenuStartShowsTheMenuLogsItAndShowsTheBannerOneSecondLater()
    {
        Assert.Equal("MainMenu", Visible(Screens));
        Assert.Contains("Music: Music plays", Said);
        Assert.Contains("Analytics: session started", Said);
        Assert.Contains("Analytics: screen MainMenu", Said);
        // The banner comes one second after the start: not yet at 0.9 seconds, but by 1.1.
        Assert.DoesNotContain("banner shown", Run("wait 0.9"));
        Assert.Contains("AdMob: banner shown", Run("wait 0.2"));
    }

    [Fact]
    public void NavigationShowsEachScreenAndShopTab()
    {
        // Each press, then the screens, pop-up and shop tab it leaves shown.
        var steps = new[]
        {
            ("ButtonClick Play", "Shop Weapons"), ("ButtonClickStoreMenu Armour", "Shop Armour"),
            ("ButtonClickStoreMenu Medic", "Shop Medic"), ("ButtonClickStoreMenu Weapons", "Shop Weapons"),
            ("ButtonClickStoreMenu PlayLevelSelection", "LevelSelection"), ("BackButton LevelType", "Shop Armour"),
            ("BackButton Shop", "MainMenu"), ("ButtonClick Setting", "Settings"), ("BackButton Settings", "MainMenu"),
            ("ButtonClick Setting", "Settings"), ("ButtonClick SettingBack", "MainMenu"),
        };
        // Each press must leave exactly the listed screens active. BackButton LevelType leads to
        // the armour tab, not to the weapons tab the selection was opened from.
        foreach (var (press, shown) in steps)
        {
            Run("UIManager." + press);
            Assert.Equal(shown, Visible(Screens));
        }
        Assert.Contains("Analytics: screen Store Menu", Run("UIManager.ButtonClick Store"));
        Assert.Equal("Shop Weapons", Visible(Screens));
        // BackFromVideo changes the state only.
        Run("UIManager.ButtonClickStoreMenu Medic", "UIManager.BackButton BackFromVideo");
        Assert.Equal("Shop Medic", Visible(Screens));
        // The medic tab stays on screen while the shop type goes back to Weapons.
        Assert.Equal(UIManager.ShopType.Weapons, Live<UIManager>().shoptype);
    }

    [Fact]
    public void ExitPopUpShowsAnAdClosesOnNoAndQuitsOnYes()
    {
        // Opening the exit pop-up plays a video ad. No closes it, and Yes quits, which sets the
        // player's quit flag.
        Assert.Contains("Unity Ads: video shown in defaultZone", Run("UIManager.BackButton Exit"));
        Assert.Equal("MainMenu Exit", Visible(Screens));
        Run("UIManager.BackButton No");
        Assert.Equal("MainMenu", Visible(Screens));
        Assert.False(UnityPlayer.quit);
        Assert.Contains("Application quits", Run("UIManager.BackButton Exit", "UIManager.BackButton Yes"));
        Assert.True(UnityPlayer.quit);
    }

    [Fact]
    public void SoundAndMusicSettingsFlipThePrefsAndTheToggles()
    {
        Run("UIManager.ButtonClick Setting");
        Assert.True(Live<UIManager>().mymusic.isOn);
        Assert.Contains("Music: Music stops", Run("UIManager.AudioSetting musics"));
        // The musics pref goes to 1 when music is turned off, and the toggle follows the pref.
        Assert.Equal(1, Pref("musics"));
        Assert.False(Live<UIManager>().mymusic.isOn);
        Assert.Contains("Music: Music plays", Run("UIManager.AudioSetting musics"));
        Assert.True(Live<UIManager>().mymusic.isOn);
        Run("UIManager.AudioSetting sounds");
        Assert.False(Live<UIManager>().mysound.isOn);
        // With sounds off, a button press plays no click sound; turning them back on restores it.
        Assert.DoesNotContain("Sound: click", Run("UIManager.ButtonClick SettingBack"));
        Run("UIManager.AudioSetting sounds");
        Assert.True(Live<UIManager>().mysound.isOn);
        Assert.Contains("Sound: click", Run("UIManager.ButtonClick Setting"));
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheirOwnLinks()
    {
        // Single requires each button to print exactly one https link line, and the four links
        // must all differ.
        var links = new[] { "GameOne", "GameTwo", "GameThree", "RateUs" }
            .Select(b => Run("UIManager.ButtonClick " + b).Split('\n').Single(l => l.StartsWith("Opening URL https://")));
        Assert.Equal(4, links.Distinct().Count());
    }

    [Fact]
    public void PlayShowsTheLoadingBarWhileGamePlayLoads()
    {
        Run("LevelManager.LevelLoad 1");
        string said = Run("UIManager.OnLevelPlay");
        Assert.True(Shown("LoadingScreen"));
        // Play shows the loading screen at 0.3 fill, shows an interstitial and hides the banner.
        // The GamePlay scene is loaded within 0.1 seconds.
        Assert.Equal(0.3f, Fill("LoadingBar"), 3);
        Assert.Contains("AdMob: interstitial shown", said);
        Assert.Contains("AdMob: banner hidden", said);
        Run("wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void WatchVideoScreenOpensAndCloses()
    {
        Run("UIManager.ShowAddScreen");
        Assert.True(Shown("WatchVideo"));
        Run("UIManager.hideAdScreen");
        Assert.False(Shown("WatchVideo"));
    }

    [Fact]
    public void FirstRunSeedsThePrefsAndOpensOnlyTheUnlockedLockers()
    {
        Assert.True(PlayerPrefs.HasKey("TotalCoins"));
        // A first run seeds LevelCompleted at 2, which opens only level 1. The first locker is
        // inactive, and the play button stays off until a level is picked.
        Assert.Equal(2, Pref("LevelCompleted"));
        Assert.Equal(2, Pref("ArmourPurchaseCounter"));
        var manager = Live<LevelManager>();
        Assert.False(manager.play.interactable);
        Assert.Equal(new[] { false, true, true, true }, manager.Locker.Select(l => l.activeSelf));
        // Back in the menu with three levels done, the first three lockers are open.
        Run("set LevelCompleted 4", "UIManager.OnLevelPlay", "wait 1", "GameUI.GamePlayUI menu", "wait 1");
        Assert.Equal(new[] { false, false, false, true }, Live<LevelManager>().Locker.Select(l => l.activeSelf));
    }

    [Fact]
    public void LevelSelectionStoresAnUnlockedLevelOnly()
    {
        Run("UIManager.ButtonClickStoreMenu PlayLevelSelection", "LevelManager.LevelLoad 1");
        Assert.Equal(1, Pref("Levels"));
        Assert.Equal("Level 1 Search and Kill Zombies", TextOf("LevelTitle"));
        Assert.Equal("Zombies 12", TextOf("LevelDes"));
        Assert.True(Live<LevelManager>().play.interactable);
        // Level 2 is still locked, so picking it keeps Levels at 1 and turns the play button off.
        Run("LevelManager.LevelLoad 2");
        Assert.Equal(1, Pref("Levels"));
        Assert.False(Live<LevelManager>().play.interactable);
    }

    [Fact]
    public void GunBrowsingStaysWithinTheGuns()
    {
        // Guns browse from pistol to rifle to shotgun and stop at both ends. A third NextGun stays
        // on the shotgun, and three BackGun calls stop at the pistol, index 0.
        Run("UIManager.ButtonClick Store", "LevelManager.NextGun");
        Assert.Equal("Rifle", Visible("Pistol", "Rifle", "Shotgun"));
        Assert.Equal("90", TextOf("BulletsText"));
        Run("LevelManager.NextGun", "LevelManager.NextGun");
        Assert.Equal("Shotgun", Visible("Pistol", "Rifle", "Shotgun"));
        Assert.Equal("03.0 s", TextOf("ReloadingText"));
        Run("LevelManager.BackGun", "LevelManager.BackGun", "LevelManager.BackGun");
        Assert.Equal("Pistol", Visible("Pistol", "Rifle", "Shotgun"));
        Assert.Equal(0, Live<LevelManager>().index);
    }

    [Fact]
    public void GunUpgradeChargesTheQuotedPriceAndRaisesTheStep()
    {
        Run("set TotalCoins 1000", "UIManager.ButtonClick Store", "LevelManager.upgradingGun bullets");
        // Step 0 of gun 0's bullets quotes 80 for 100 coins. Buying it takes 1000 coins to 900,
        // stores step 1 and the new value, and fills the bar to 0.2.
        Assert.Equal("Do you want to increase Bullets: 80 for 100 Coins?", TextOf("UpgradeText"));
        Run("LevelManager.upgradingGun yes");
        Assert.False(Shown("UpgradePopUp"));
        Assert.Equal(900, Pref("TotalCoins"));
        Assert.Equal(1, Pref("Gun_0_Bullets"));
        Assert.Equal(80, Pref("Bullets"));
        Assert.Equal("80", TextOf("BulletsText"));
        Assert.Equal(0.2f, Fill("BulletsBar"), 3);
        Run("LevelManager.upgradingGun bullets");
        // Step 1 quotes 100 for 200; No closes the pop-up without charging.
        Assert.Equal("Do you want to increase Bullets: 100 for 200 Coins?", TextOf("UpgradeText"));
        Run("LevelManager.upgradingGun no");
        Assert.False(Shown("UpgradePopUp"));
        Assert.Equal(900, Pref("TotalCoins"));
    }

    [Fact]
    public void EachGunStatUpgradesItsOwnStep()
    {
        Run("set TotalCoins 1000", "UIManager.ButtonClick Store", "LevelManager.NextGun");
        Run("LevelManager.upgradingGun clip");
        Assert.Equal("Do you want to increase Clip Size: 32 for 150 Coins?", TextOf("UpgradeText"));
        Run("LevelManager.upgradingGun yes", "LevelManager.upgradingGun damage");
        Assert.Equal("Do you want to increase Damage: 17 for 150 Coins?", TextOf("UpgradeText"));
        Run("LevelManager.upgradingGun yes", "LevelManager.upgradingGun speed");
        Assert.Equal("Do you want to reduce Reloading Speed: 2.25 for 150 Coins?", TextOf("UpgradeText"));
        Run("LevelManager.upgradingGun yes");
        // Each upgrade raises only its own stat's step for gun 1. Three 150-coin upgrades take
        // 1000 to 550, and the 2.25 s reload shows as 02.3 s.
        Assert.Equal(new[] { 0, 1, 1, 1 }, new[] { "Bullets", "ClipSize", "Damage", "ReloadSpeed" }.Select(s => Pref("Gun_1_" + s)));
        Assert.Equal(550, Pref("TotalCoins"));
        Assert.Equal("32", TextOf("ClipSizeText"));
        Assert.Equal("17", TextOf("DamageText"));
        Assert.Equal("02.3 s", TextOf("ReloadingText"));
    }

    [Fact]
    public void GunUpgradeWithTooFewCoinsOpensTheVideoScreenAndStepFiveOffersNothing()
    {
        // With no coins, Yes opens the video screen and keeps the step at 0.
        Run("UIManager.ButtonClick Store", "LevelManager.upgradingGun damage", "LevelManager.upgradingGun yes");
        Assert.True(Shown("WatchVideo"));
        Assert.Equal(0, Pref("Gun_0_Damage"));
        // At step 5 the stat offers no further upgrade, so no pop-up opens.
        Run("UIManager.hideAdScreen", "set Gun_0_Damage 5", "LevelManager.upgradingGun damage");
        Assert.False(Shown("UpgradePopUp"));
    }

    [Fact]
    public void MedicKitsAreBoughtOrTheVideoScreenOpens()
    {
        Run("set TotalCoins 300", "UIManager.ButtonClickStoreMenu Medic", "LevelManager.MedicPackPurchase 3");
        // Three kits take 300 coins to 50; one more kit with 50 left opens the video screen
        // instead.
        Assert.Equal(50, Pref("TotalCoins"));
        Assert.Equal(3, Pref("CurrentMedic"));
        Assert.Equal("3", TextOf("MedicCount"));
        Run("LevelManager.MedicPackPurchase 1");
        Assert.True(Shown("WatchVideo"));
        Assert.Equal(3, Pref("CurrentMedic"));
    }

    [Fact]
    public void ArmourIsBoughtOnce()
    {
        Run("set TotalCoins 1000", "UIManager.ButtonClickStoreMenu Armour", "LevelManager.ArmoursPurchase 50");
        // Armour 50 costs 350 coins. A second armour purchase, here 100, changes neither coins nor
        // armour.
        Assert.Equal(650, Pref("TotalCoins"));
        Assert.Equal(50, Pref("CurrentArmour"));
        Assert.Equal("50", TextOf("ArmourCount"));
        Run("LevelManager.ArmoursPurchase 100");
        Assert.Equal(650, Pref("TotalCoins"));
        Assert.Equal(50, Pref("CurrentArmour"));
    }

    [Fact]
    public void GrenadePacksAddUp()
    {
        Run("set TotalCoins 300", "LevelManager.GrenadesPurchase 2");
        Assert.Contains("Sound: click", Run("LevelManager.GrenadesPurchase 5"));
        // Packs of 2 and 5 add up to 7 grenades for 150 coins in all, and a pack of 10 with 150
        // left opens the video screen.
        Assert.Equal(7, Pref("CurrentGrenade"));
        Assert.Equal(150, Pref("TotalCoins"));
        Run("LevelManager.GrenadesPurchase 10");
        Assert.True(Shown("WatchVideo"));
    }

    [Fact]
    public void DailyGiftComesOnReturnADayLaterOnly()
    {
        // Setting PauseTime two days back between pause and resume makes the return count as more
        // than a day away. The gift pop-up appears only after the wait.
        Run("pause true", "set PauseTime " + System.DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss"), "pause false");
        Assert.False(Shown("GiftPopUp"));
        Run("wait 3");
        Assert.Equal("Welcome Back!\n You got +500 Coins!", TextOf("GiftText"));
        Assert.Equal(500, Pref("TotalCoins"));
        Run("LevelManager.closeGiftPopUp");
        Assert.False(Shown("GiftPopUp"));
        // A pause and resume straight after gives no second gift.
        Run("pause true", "pause false", "wait 3");
        Assert.False(Shown("GiftPopUp"));
        Assert.Equal(500, Pref("TotalCoins"));
    }
}
