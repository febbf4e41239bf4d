/*
 * Plays levels from the menu up to the hint, then drives GameUI commands for kills, coins and
 * damage, and checks the HUD texts, shown objects, time scale and prefs. Each level waits at the
 * hint with the player hidden. Pressing the hint spawns the first wave and starts play, and every
 * later check relies on that order. Level 1 holds 12 zombies and level 2 holds 18.
 */
using UnityEngine;
using Xunit;

/// <summary>The GamePlay scene, GameUI, LevelProgression and GameNotifications.</summary>
public class GamePlayTests : GameTest
{
    [Fact]
    public void GameStartShowsTheHudAndTheHintThenTheHintStartsPlay()
    {
        // LevelCompleted 3 opens level 2, and the stored armour shows on the HUD at the start.
        Run("set LevelCompleted 3", "set CurrentArmour 50");
        Play(2);
        Assert.Equal("0/18", TextOf("Kills"));
        Assert.Equal("50", TextOf("Armour"));
        Assert.Equal("100", TextOf("Health"));
        Assert.EndsWith("Number of Zombies found : 18", TextOf("Hint"));
        Assert.False(Shown("Player"));
        string said = Run("GameUI.GamePlayUI hint");
        Assert.Equal(6, Count(said, "Spawned"));
        Assert.Equal(3, Count(said, "Spawned IdleZombie"));
        Assert.Contains("Analytics: screen Game Play", said);
        Assert.True(Shown("Player"));
        Assert.False(Shown("GameHint"));
        Assert.Equal("0/18", TextOf("Kills"));
    }

    [Fact]
    public void EveryWaveOfKillsSpawnsTheNextAndTheLastKillCompletesTheLevel()
    {
        Play(1);
        Run("GameUI.GamePlayUI hint", "GameUI.CoinCounter 30");
        // Kills come in waves: the batch ending at the fourth kill and the one ending at the
        // eighth each spawn four more zombies, while the other batches spawn none.
        Assert.Equal(0, Count(Kill(3), "Spawned"));
        Assert.Equal(4, Count(Kill(1), "Spawned"));
        Assert.Equal(4, Count(Kill(4), "Spawned"));
        Assert.Equal(0, Count(Kill(3), "Spawned"));
        Assert.Equal("11/12", TextOf("Kills"));
        // The twelfth kill first slows time without showing the completed panel. Five seconds
        // later time stops and the rewards are paid.
        Kill(1);
        Assert.False(Shown("GameCompleted"));
        Assert.True(Time.timeScale < 1f);
        Assert.Contains("Analytics: screen Level Up", Run("wait 5"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("30", TextOf("EarnedCoinsTotal"));
        Assert.Equal("100", TextOf("LevelCoins"));
        // The 30 coins earned plus the 100 for the level give 130, and LevelCompleted rises from
        // its default 2 to 3.
        Assert.Equal(130, Pref("TotalCoins"));
        Assert.Equal(3, Pref("LevelCompleted"));
        Assert.False(Shown("Player"));
    }

    [Fact]
    public void ReplayingAnOlderLevelUnlocksNoMore()
    {
        Run("set LevelCompleted 4");
        Play(1);
        Run("GameUI.GamePlayUI hint");
        Kill(12);
        Run("wait 5");
        Assert.True(Shown("GameCompleted"));
        // Completing level 1 while LevelCompleted is already 4 leaves it at 4.
        Assert.Equal(4, Pref("LevelCompleted"));
    }

    [Fact]
    public void CoinsAddUpOnTheHud()
    {
        Play(1);
        Run("GameUI.GamePlayUI hint", "GameUI.CoinCounter 10", "GameUI.CoinCounter 15");
        Assert.Equal("25", TextOf("EarnedCoins"));
    }

    [Fact]
    public void DamageTakesArmourFirstThenHealthAndDeathEndsTheLevelOnce()
    {
        Run("set CurrentArmour 25");
        Play(1);
        Run("GameUI.GamePlayUI hint", "GameUI.CoinCounter 40");
        // A hit of 30 against 25 armour leaves armour at -05 and health at 100. The red overlay is
        // gone after 2.1 seconds.
        Assert.Contains("Sound: player hurt", Run("GameUI.playerhealth 30"));
        Assert.Equal("-05", TextOf("Armour"));
        Assert.Equal("100", TextOf("Health"));
        Assert.True(Shown("DamageOverlay"));
        Run("wait 2.1");
        Assert.False(Shown("DamageOverlay"));
        Run("GameUI.playerhealth 79");
        Assert.Equal("21", TextOf("Health"));
        Assert.False(Shown("Notification"));
        // Health 21 brings no alert; one more point of damage takes it to 20 and raises the health
        // alert.
        Run("GameUI.playerhealth 1");
        Assert.Equal("Health Alert!", TextOf("NotifyTitle"));
        Run("GameUI.playerhealth 20");
        Assert.False(Shown("GameOver"));
        // The hit that takes health to 0 does not show GameOver. The next two hits show it, keep
        // the 40 earned coins and log Level Failed just once.
        string said = Run("GameUI.playerhealth 5", "GameUI.playerhealth 5");
        Assert.True(Shown("GameOver"));
        Assert.False(Shown("Player"));
        Assert.Equal(40, Pref("TotalCoins"));
        Assert.Equal(1, Count(said, "Analytics: screen Level Failed"));
    }

    [Fact]
    public void HealthAlertUsesABoughtMedicKitAndComesAgain()
    {
        Run("set TotalCoins 100", "LevelManager.MedicPackPurchase 1");
        Play(1);
        Run("GameUI.GamePlayUI hint", "GameUI.playerhealth 85");
        Assert.Equal("Your health is very low, use MedicPack to fill out!", TextOf("NotifyMessage"));
        Assert.Equal("Get Medic", TextOf("NotifyButtonText"));
        // With one bought kit, the alert's button spends it and refills health to 100.
        Run("GameNotifications.NotifyButton");
        Assert.False(Shown("Notification"));
        Assert.Equal("100", TextOf("Health"));
        Assert.Equal(0, Pref("CurrentMedic"));
        Run("GameUI.playerhealth 90");
        Assert.True(Shown("Notification"));
        // With no kit left, the button only closes the alert, and health stays at 10.
        Run("GameNotifications.NotifyButton");
        Assert.False(Shown("Notification"));
        Assert.Equal("10", TextOf("Health"));
    }

    [Fact]
    public void PauseStopsTimeWithAnAdOnlyWhenNothingElseIsOpenAndResumeRestartsIt()
    {
        Play(1);
        // Before the hint is pressed, pause does nothing.
        Run("GameUI.GamePlayUI pause");
        Assert.False(Shown("PauseMenu"));
        Run("GameUI.GamePlayUI hint");
        Assert.Contains("Unity Ads: video shown", Run("GameUI.GamePlayUI pause"));
        Assert.True(Shown("PauseMenu"));
        Assert.False(Shown("Player"));
        Assert.Equal(0f, Time.timeScale);
        // A second pause while the menu is open shows no further ad.
        Assert.DoesNotContain("Unity Ads", Run("GameUI.GamePlayUI pause"));
        Assert.True(Shown("PauseMenu"));
        Run("GameUI.GamePlayUI resume");
        Assert.False(Shown("PauseMenu"));
        Assert.True(Shown("Player"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NextRaisesTheLevelAndReloadsWithItsHint()
    {
        Play(1);
        Run("GameUI.GamePlayUI hint");
        Kill(12);
        Run("wait 5");
        // Next after a completed level 1 stores Levels 2, restarts time, shows an interstitial and
        // the loading bar at 0.3. It then reloads the same scene with level 2's 18 zombies.
        string said = Run("GameUI.GamePlayUI next");
        Assert.True(Shown("LoadingPanel"));
        Assert.Equal(0.3f, Fill("LoadingBar"), 3);
        Assert.Contains("AdMob: interstitial shown", said);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(2, Pref("Levels"));
        Run("wait 1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.EndsWith("Number of Zombies found : 18", TextOf("Hint"));
        Assert.Equal("0/18", TextOf("Kills"));
    }

    [Fact]
    public void ReplayReloadsTheLevelAndMenuGoesBack()
    {
        Play(1);
        Run("GameUI.GamePlayUI hint", "GameUI.CoinCounter 5");
        Assert.Contains("Admob- Showing Interstitial Ad", Run("GameUI.GamePlayUI replay"));
        Assert.True(Shown("LoadingPanel"));
        Run("wait 1");
        Assert.Equal(1, Application.loadedLevel);
        // Replay keeps Levels at 1 and reloads to the hint with the earned coins text cleared.
        Assert.Equal(1, Pref("Levels"));
        Assert.True(Shown("GameHint"));
        Assert.Equal("", TextOf("EarnedCoins"));
        Run("GameUI.GamePlayUI menu");
        Assert.True(Shown("LoadingPanel"));
        Run("wait 1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shown("MainMenu"));
    }
}
