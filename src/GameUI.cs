/*
 * Runs the in-level HUD. It counts kills and coins, takes damage from armour first and then
 * health, and drives the pause, game-over, level-complete and loading screens. Start only
 * schedules startingValues for 0.1 s later, and that method finds the scene's LevelProgression,
 * ads and Analytics objects, so LP, ads and Analytics are unset before then. KillsCounter raises
 * isLevelup, and Update then eases Time.timeScale down to zero before it banks coins into the
 * "TotalCoins" pref and shows GameCompleted. GamePlayUI is the one button handler, chosen by a
 * string, and its scene-loading branches pass their progress to Update through asy and isLoading.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameUI : MonoBehaviour {

    public GameObject PauseMenu;
    public GameObject GameOver;
    public GameObject GameCompleted;
    public GameObject loadingPanel;
	public Image loadingbar;
    public Image damage;
    /// <summary>
    /// Kills this level, checked in KillsCounter against LP.TotalKillCountForLevel and against the
    /// per-wave thresholds.
    /// </summary>
    public int killed;
    /// <summary>
    /// Multiplier for the next wave threshold; with LP.totalEnemies at 10 the waves advance at 10,
    /// 20 and 30 kills.
    /// </summary>
    public int waveCounter = 1;

    public int EarnedCoins;
    /// <summary>
    /// Bonus coins per level, read with the "Levels" pref minus one, so level 1 uses element 0.
    /// </summary>
    public int[] LevelsCoins;

    public Text Hint;
    public Text kills;
    public Text armours;
    public Text health;
    public float PlayerHealthValue = 100;
    /// <summary>
    /// Replaced in startingValues by the "CurrentArmour" pref that the shop writes.
    /// </summary>
    public float PlayerArmourValue = 25;
    public Text CurrentCoinsText;
    public Text EarnedCoinsText;
    public Text LevelCoinsText;

    public AudioClip click;
    public AudioClip playerDmgSound;
    public AudioClip playerDeadSound;

    public GameNotifications GameNotify;
    public LevelProgression LP;

    bool isLevelup;
    bool isDead;
    public bool isAlert;
    bool IsDmg;

    public GoogleMobileAdsImplement ads;
    public GoogleAnalyticsV3 Analytics;

    /// <summary>
    /// Plays the clip once, but plays nothing when the "sounds" pref holds 1.
    /// </summary>
    void ClickUp(AudioClip ac)
    {
        print("Sound");
        if (PlayerPrefs.GetInt("sounds") == 1)
        {
            return;
        }
        audio.PlayOneShot(ac);
    }
    public void KillsCounter()
    {
        killed += 1;
        kills.text = killed.ToString() + "/" + LP.TotalKillCountForLevel.ToString();
        // The level total is checked before the wave step, so the final kill finishes the level
        // and does not also start a new wave.
        if (killed >= LP.TotalKillCountForLevel)
        {
            isLevelup = true;
           
        }
        else if (killed == (LP.totalEnemies * waveCounter) && LP.WaveInLevel > 0)
        {
             waveCounter++;
             LP.LevelDesigning();

        }
    }
    public void CoinCounter(int coins)
    {
        EarnedCoins += coins;
        CurrentCoinsText.text = EarnedCoins.ToString();
    }
    void UpdateCoins(int c)
    {
        print(c+"  Coins Added!");
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + c);
    }
    public void setHealthRecoverUseMedic()
    {

        PlayerHealthValue = 100;
        health.text = PlayerHealthValue.ToString("00");

    }

    /// <summary>
    /// One hit goes wholly to armour while armour is above zero and is never split, so armour at 5
    /// taking 20 drops to -15 and health is spared until the next hit.
    /// </summary>
    public void playerhealth(float dmg)
    {
        if (PlayerArmourValue > 0)
        {
            PlayerArmourValue -= dmg;
            armours.text = PlayerArmourValue.ToString("00");
            // IsDmg stays true for the whole 2-second flash, so hits during that time don't start
            // a second coroutine.
            if (!IsDmg) { StartCoroutine(DmgCall()); }
        }
        else if (PlayerHealthValue > 0)
        {
            PlayerHealthValue -= dmg;
            health.text = PlayerHealthValue.ToString("00");
            if (!IsDmg) { StartCoroutine(DmgCall()); }
            // isAlert is not cleared in this class, so the low-health notice shows at most once
            // per scene load unless other code resets it.
            if (PlayerHealthValue <= 20 && !isAlert)
            {
                isAlert = true;
                GameNotify.Notify("Health Alert!", "Your health is very low, use MedicPack to fill out!", "health", "Get Medic");
            }
        }
        else
        {
            // This branch runs on a hit that arrives after both armour and health are already at
            // or below zero; isDead keeps the payout and the sound from running twice.
            if (!isDead)
            {
                isDead = true;
                this.GameOver.SetActive(true);
                show(false);

                // A failed level banks only the coins earned in play, with no level bonus.
                UpdateCoins(EarnedCoins);

                ClickUp(playerDeadSound);
                Analytics.LogScreen("Level Failed");
            }
        }
    }


    IEnumerator DmgCall()
    {

        IsDmg = true;
        ClickUp(playerDmgSound);
        damage.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        damage.gameObject.SetActive(false);
        IsDmg = false;
    }

    /// <summary>
    /// Raises "LevelCompleted" only when it is exactly one above "Levels", so only finishing the
    /// newest unlocked level unlocks another; with LevelCompleted 2 and Levels 1 it becomes 3, and
    /// replaying an older level changes nothing.
    /// </summary>
    public void SetUnlockLevel()
    {
        if (PlayerPrefs.GetInt("LevelCompleted") - PlayerPrefs.GetInt("Levels") == 1)
        {
            PlayerPrefs.SetInt("LevelCompleted", PlayerPrefs.GetInt("LevelCompleted") + 1);
        }
    }
	// Use this for initialization
	void Start () 
    {
        // startingValues runs 0.1 s after Start, so LP, ads and Analytics are null until then.
        Invoke("startingValues",0.1f);
	}
    void startingValues()
    {
        LP = FindObjectOfType<LevelProgression>().GetComponent<LevelProgression>();
        LP.WaveInLevel = 3;
        ads = FindObjectOfType<GoogleMobileAdsImplement>().GetComponent<GoogleMobileAdsImplement>();
        Analytics = FindObjectOfType<GoogleAnalyticsV3>().GetComponent<GoogleAnalyticsV3>();
        kills.text = killed.ToString() + "/" + LP.TotalKillCountForLevel.ToString();
        // The armour that was bought is read back here; the health shown starts at the field's
        // value.
        PlayerArmourValue = PlayerPrefs.GetInt("CurrentArmour");
        armours.text = PlayerArmourValue.ToString("00");
        health.text = PlayerHealthValue.ToString("00");
        GameNotify = GetComponent<GameNotifications>();
        Hint.text = "Search and Kill Zombies!\nClear the Dominated Area! \n Number of Zombies found : " + (PlayerPrefs.GetInt("Zombie") * 3);
        show(false);
    }
    // Update is called once per frame
    void Update()
    {
        // While a scene load is in progress the bar follows its progress and the rest of Update is
        // skipped.
        if (isLoading)
        {
            loadingbar.fillAmount = asy.progress;
            return;
        }

        if (isLevelup)
        {
            // Time.deltaTime is itself scaled by timeScale, so the slowdown eases off as it goes;
            // below 0.1 it snaps to 0, and clearing isLevelup makes the completion block run only
            // once.
            Time.timeScale -= Time.deltaTime ;
            print(Time.timeScale);
            if (Time.timeScale <= 0.1f)
            {
                Time.timeScale = 0f;
                isLevelup = false;
                SetUnlockLevel();
                show(false);
                this.GameCompleted.SetActive(true);
                LevelCoinsText.text = LevelsCoins[PlayerPrefs.GetInt("Levels")-1].ToString();
                EarnedCoinsText.text = EarnedCoins.ToString();
                // Banks the earned coins plus the level bonus; with 40 earned and a bonus of 100,
                // TotalCoins grows by 140.
                UpdateCoins(EarnedCoins + LevelsCoins[PlayerPrefs.GetInt("Levels")-1]);
                Analytics.LogScreen("Level Up");

            }
        }
    }
    void show(bool b)
    {
        playerControllerObj.SetActive(b);
    }
    public GameObject playerControllerObj;
    private AsyncOperation asy;
    private bool isLoading;
    public void GamePlayUI(string name)
    {
        ClickUp(click);

        if (name == "pause")
        {
            // GameObject.Find returns only active objects, so pause is ignored while any of these
            // overlays is showing.
            if (GameObject.Find("GameHint")
                || GameObject.Find("PauseMenu")
                || GameObject.Find("GameOver")
                || GameObject.Find("GameCompleted"))
            {
                return;
            }
            // The hint panel is the hint text's grandparent; it stays up until the "hint" branch
            // hides it, and pause is blocked until then.
            if (Hint.gameObject.transform.parent.transform.parent.gameObject.activeInHierarchy)
            {
                return;
            }
            if (PauseMenu.activeInHierarchy == true)
            {
                PauseMenu.SetActive(false);
                show(true);
                Time.timeScale = 1f;
            }
            else
            {
                PauseMenu.SetActive(true);
                show(false);
                Time.timeScale = 0f;
            }
            // The ad call runs on both pausing and unpausing.
            ads.ShowUnityAds();
        }
        else if (name == "resume")
        {
            Time.timeScale = 1f;
            if (PauseMenu.activeInHierarchy == true)
            {
                PauseMenu.SetActive(false);
                show(true);
                Time.timeScale = 1f;
            }
            else
            {
                PauseMenu.SetActive(true);
                show(false);
                Time.timeScale = 0f;
            }
        }
        else if (name == "replay")
        {
            isLoading = true;
            Time.timeScale = 1f;
            loadingPanel.SetActive(true);
            // Replay reloads the current scene, and the progress bar follows asy in Update.
            asy = Application.LoadLevelAsync(Application.loadedLevel);
            ads.ShowInterstitial();
        }
        else if (name == "menu")
        {
            Time.timeScale = 1f;
            isLoading = true;
            loadingPanel.SetActive(true);
            asy = Application.LoadLevelAsync(0);
            ads.ShowInterstitial();
        }
        else if (name == "next")
        {
            Time.timeScale = 1f;
            isLoading = true;
            loadingPanel.SetActive(true);
            asy = Application.LoadLevelAsync(Application.loadedLevel);
            // "next" also reloads the current scene; the next level is selected by raising the
            // "Levels" pref, which LevelProgression and LevelsCoins read.
            PlayerPrefs.SetInt("Levels", PlayerPrefs.GetInt("Levels") + 1);
            LP.OnReplay();
            ads.ShowInterstitial();
        }

        else if (name == "hint")
        {
            if (LP)
            {
                LP.OnReplay();
            }
            // Dismissing the hint resets LP, refreshes the kill counter, enables the player
            // controller and starts play.
            kills.text = killed.ToString() + "/" + LP.TotalKillCountForLevel.ToString();
          
            show(true);
            Analytics.LogScreen("Game Play");
            Hint.gameObject.transform.parent.transform.parent.gameObject.SetActive(false);

        }
    }
}
