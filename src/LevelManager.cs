/*
 * Drives the main menu: level selection, a return gift, and a shop for gun upgrades, medic kits,
 * armour and grenades, all stored in PlayerPrefs. Each gun stat is kept as an upgrade step from 0
 * to 5 under keys such as "Gun_0_Bullets". UpdateSlider turns those steps into bar fills and
 * writes the selected gun's real values into the shared "Bullets", "ClipSize", "BulletDamage" and
 * "ReloadSpeed" prefs. Every purchase follows one pattern: compare the cost with "TotalCoins",
 * then either deduct it and add the item or call UI.ShowAddScreen. Gun upgrades first show a
 * confirmation popup and keep the chosen stat in offeredUpgrade until a "yes" or "no" press
 * arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    public AudioClip click;
    [System.Serializable]
    public  class LevelAllStar
    {
        public GameObject[] Stars;
    }

    public Text CoinsBar;
    public Text HealthBar;
    public Text ArmourBar;

    public Button play;
    /// <summary>
    /// One lock overlay per level button; Start hides the ones for levels already unlocked.
    /// </summary>
    public GameObject[] Locker;
    [Space(20)]
    [Header("\tGun Shop")]
    [Space(20)]

    public int index;
    public Image Bullets;
    public Text CurrentBullet;
   
    public Image Damage;
    public Text CurrentDamage;

    public Image ClipSize;
    public Text CurrentClipSize;

    public Image Reloading;
    public Text CurrentReloadingSpeed;

    public GameObject[] Guns;
    /// <summary>
    /// Costs per stat, indexed by the step being bought, so moving from step 2 to step 3 costs
    /// element 3 and element 0 is never charged.
    /// </summary>
    public GunsPrice[] gunsprice;
    /// <summary>
    /// Stat values per upgrade step; element 0 is the value before any upgrade, so each array needs
    /// six entries to cover step 5.
    /// </summary>
    public GunsUpgrades[] GunUpgrade;
    [System.Serializable]
    public class GunsPrice
    {
        public int[] Bullets;
        public int[] Damage;
        public int[] ClipSize;
        public int[] ReloadingSpeed;
        
    }
    [System.Serializable]
    public class GunsUpgrades
    {
        public int[] BulletsValue;
        public float[] DamageValue;
        public int[] ClipSizeValue;
        public float[] ReloadingSpeedValue;
    }

    public UIManager UI;
    public Text upgradeText;
    
    void ClickUp()
    {
        audio.PlayOneShot(click);
    }
    public Text GiftRecover;
    public GameObject GiftPopUp;
    /// <summary>
    /// Invoked by OnApplicationPause 2 s after a resume, and adds 500 to "TotalCoins".
    /// </summary>
    public void AcceptGift()
    {
        // The gift is only given while "NotifyGift" reads "OneDay", and it is cleared once given.
        if (PlayerPrefs.GetString("NotifyGift") == "OneDay")
        {
            GiftRecover.text = "Welcome Back!\n You got +500 Coins!";
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 500);
            PlayerPrefs.SetString("NotifyGift", "NO");
            GiftPopUp.SetActive(true);
        }
    }
    void OnApplicationPause(bool status)
    {
        // Leaving stores the time as text; a return a day or more later sets the gift, once.
        if (status)
        {
            PlayerPrefs.SetString("PauseTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        else if (PlayerPrefs.HasKey("PauseTime") && System.DateTime.Now - System.DateTime.Parse(PlayerPrefs.GetString("PauseTime")) >= System.TimeSpan.FromDays(1))
        {
            PlayerPrefs.SetString("PauseTime", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            PlayerPrefs.SetString("NotifyGift", "OneDay");
        }
        // Any resume shows a gift still marked as pending, even one that was set on an earlier
        // resume.
        if(status==false)
        if (PlayerPrefs.GetString("NotifyGift") == "OneDay")
        {
            Invoke("AcceptGift", 2f);
        }
    }
    /// <summary>
    /// Clearing "NotifyGift" again here also drops a gift that has not yet been claimed.
    /// </summary>
    public void closeGiftPopUp()
    {
        PlayerPrefs.SetString("NotifyGift", "NO");
        GiftPopUp.SetActive(false);
    } 
    /// <summary>
    /// Holds the stat from the last "bullets", "clip", "damage" or "speed" press, so the later
    /// "yes" knows what to buy.
    /// </summary>
    private string offeredUpgrade;
    public GameObject UpgradePopUp;

	// Use this for initialization
	void Start () 
    {
        // Shows the gun at the starting index before its stats are loaded.
        Guns[index].SetActive(true);
        LP = FindObjectOfType<LevelProgression>().GetComponent<LevelProgression>();
        UI = FindObjectOfType<UIManager>().GetComponent<UIManager>();   
        if (!PlayerPrefs.HasKey("TotalCoins")){
            PlayerPrefs.SetInt("TotalCoins",0);
        }

        // The first run sets LevelCompleted to 2. LevelLoad accepts only levels below it, so level
        // 1 alone is playable, and the loop below hides only Locker[0].
        if (PlayerPrefs.GetInt("LevelCompleted")==0){
            PlayerPrefs.SetInt("LevelCompleted",2);
        }
        // A value of 1 blocks ArmoursPurchase; this class sets it to 1 after a purchase and never
        // back, and 2 is only the first-run value.
        if(PlayerPrefs.GetInt("ArmourPurchaseCounter")==0){
            PlayerPrefs.SetInt("ArmourPurchaseCounter",2);
        }

        UpdateSlider(index);
        // Play stays disabled until LevelLoad picks an unlocked level.
        play.interactable = false;
        for(int i=0;i<Locker.Length;i++){
            // With LevelCompleted at 4, indices 0 to 2 are unlocked and every later lock is shown.
            if (i < PlayerPrefs.GetInt("LevelCompleted") - 1)
            {
                Locker[i].SetActive(false);
            }
            else
            {
                Locker[i].SetActive(true);
            }
        }
	}
    public LevelProgression LP;
    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame so that coins added outside the shop methods, such as the gift,
        // appear straight away.
        CoinsBar.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        
    }
    public void NextGun()
    {
        // Stops at the ends of Guns without wrapping; the old gun is hidden before the new one is
        // shown.
        if (index < Guns.Length - 1)
        {
            Guns[index].SetActive(false);
            index += 1;
            Guns[index].SetActive(true);
            UpdateSlider(index);
        }

    }
    public void BackGun()
    {
        if (index > 0)
        {
            Guns[index].SetActive(false);
            index -= 1;
            Guns[index].SetActive(true);
            UpdateSlider(index);

        }
    }

    public void UpdateShop()
    {
        CoinsBar.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        HealthBar.text = PlayerPrefs.GetInt("CurrentMedic").ToString();
        ArmourBar.text = PlayerPrefs.GetInt("CurrentArmour").ToString();
    }
    public void OnLevelSelect(int Level)
    {
    }
    public void SetLevelStars(int level,int stars)
    {
        PlayerPrefs.SetInt("LevelstartCount_" + level, stars);
    }
    public int GetStarsCount(int level)
    {
        return PlayerPrefs.GetInt("LevelstartCount_" + level);   
    }
    /// <summary>
    /// The bar fill is the step divided by 5, so step 3 fills 0.6. Callers pass index, and that
    /// matters because the UpdateMyGun methods read index rather than Gun.
    /// </summary>
    public void UpdateSlider(int Gun)
    {
        // A gun that was never upgraded has no keys, and GetInt returns 0, so it starts at step 0.
        Bullets.fillAmount = PlayerPrefs.GetInt("Gun_" + Gun + "_Bullets") / 5f;
        ClipSize.fillAmount = PlayerPrefs.GetInt("Gun_" + Gun + "_ClipSize") / 5f;
        Damage.fillAmount = PlayerPrefs.GetInt("Gun_" + Gun + "_Damage") / 5f;
        Reloading.fillAmount = PlayerPrefs.GetInt("Gun_" + Gun + "_ReloadSpeed") / 5f;
        UpdateMyGunBullets(PlayerPrefs.GetInt("Gun_" + Gun + "_Bullets"));
        UpdateMyGunClipSize(PlayerPrefs.GetInt("Gun_" + Gun + "_ClipSize"));
        UpdateMyGunBulletDamage(PlayerPrefs.GetInt("Gun_" + Gun + "_Damage"));
        UpdateMyGunReloadSpeed(PlayerPrefs.GetInt("Gun_" + Gun + "_ReloadSpeed"));

        UpdateShop();


    }
    public void UpdateMyGunBullets(int Step)
    {
        // The gun comes from index.
        PlayerPrefs.SetInt("Bullets", GunUpgrade[index].BulletsValue[Step]);
        // Step 5 reads BulletsValue[5], so the array must hold at least six values.
        CurrentBullet.text = PlayerPrefs.GetInt("Bullets").ToString();
        print(PlayerPrefs.GetInt("Bullets"));
    }
    public void UpdateMyGunReloadSpeed(int Step)
    {
        PlayerPrefs.SetFloat("ReloadSpeed", GunUpgrade[index].ReloadingSpeedValue[Step]);
        print(PlayerPrefs.GetFloat("ReloadSpeed"));
        // The "00.0" format pads the whole part, so 1.5 shows as "01.5 s".
        CurrentReloadingSpeed.text = PlayerPrefs.GetFloat("ReloadSpeed").ToString("00.0") + " s";
    }
    public void UpdateMyGunBulletDamage(int Step)
    {
        PlayerPrefs.SetFloat("BulletDamage", GunUpgrade[index].DamageValue[Step]);
        print(PlayerPrefs.GetFloat("BulletDamage"));
        CurrentDamage.text = PlayerPrefs.GetFloat("BulletDamage").ToString();
    }
    public void UpdateMyGunClipSize(int Step)
    {
        PlayerPrefs.SetInt("ClipSize", GunUpgrade[index].ClipSizeValue[Step]);
        print(PlayerPrefs.GetInt("ClipSize"));
        CurrentClipSize.text = PlayerPrefs.GetInt("ClipSize").ToString();
    }


    //Gun_0_Bullets=  0-5
    public void upgradingGun(string type)
    {
        ClickUp();
        print(type + " button pressed!");
        {
            if (type=="bullets")
            {

                // The offer appears only below step 5; at step 5 the button only plays the click.
                // At step 2 the text quotes BulletsValue[3] and the price at element 3.
                if(GetUpdateForBullets(index)<5)
                {
                upgradeText.text = "Do you want to increase Bullets: " + GunUpgrade[index].BulletsValue[PlayerPrefs.GetInt("Gun_" + index + "_Bullets") + 1].ToString() + " for " + gunsprice[index].Bullets[GetUpdateForBullets(index) + 1] + " Coins?";
                UpgradePopUp.SetActive(true);
                offeredUpgrade = type;
                }
            }
           else if (type=="clip")
            {
                if(GetUpdateForClipSize(index)<5)
                {
                upgradeText.text = "Do you want to increase Clip Size: " + GunUpgrade[index].ClipSizeValue[PlayerPrefs.GetInt("Gun_" + index + "_ClipSize") + 1].ToString() + " for " + gunsprice[index].ClipSize[GetUpdateForClipSize(index) + 1] + " Coins?";
                UpgradePopUp.SetActive(true);
                offeredUpgrade = type;
                }
            }
             else if (type=="damage")
            {
                if(GetUpdateForDamage(index)<5)
                {
                upgradeText.text = "Do you want to increase Damage: " + GunUpgrade[index].DamageValue[PlayerPrefs.GetInt("Gun_" + index + "_Damage") + 1].ToString() + " for " + gunsprice[index].Damage[GetUpdateForDamage(index) + 1] + " Coins?";
                UpgradePopUp.SetActive(true);
                offeredUpgrade = type;
                }
            }
            else if (type=="speed")
            {
                if (GetUpdateForReloading(index) < 5)
                {
                    upgradeText.text = "Do you want to reduce Reloading Speed: " + GunUpgrade[index].ReloadingSpeedValue[PlayerPrefs.GetInt("Gun_" + index + "_ReloadSpeed") + 1].ToString() + " for " + gunsprice[index].ReloadingSpeed[GetUpdateForReloading(index) + 1] + " Coins?";
                    UpgradePopUp.SetActive(true);
                    offeredUpgrade = type;
                }
            }
        }

        // "yes" acts on offeredUpgrade, the stat offered most recently.
        if (type == "yes")
        {
            if (offeredUpgrade == "bullets")
            {
                SetUpdateForBullets();
                UpgradePopUp.SetActive(false);
            }
            else if (offeredUpgrade == "clip")
            {
                SetUpdateForClipSize();
                UpgradePopUp.SetActive(false);
            }
            else if (offeredUpgrade == "damage")
            {
                SetUpdateForDamage();
                UpgradePopUp.SetActive(false);
            }
            else if (offeredUpgrade == "speed")
            {
                SetUpdateForReloading();
                UpgradePopUp.SetActive(false);
            }
        }
        else if (type == "no")
        {
            UpgradePopUp.SetActive(false);
        }
       
    }


    /// <summary>
    /// With 300 coins and a price of 200 for the next step, TotalCoins drops to 100, the step rises
    /// by one, and UpdateSlider rewrites the active gun's stat prefs.
    /// </summary>
    public void SetUpdateForBullets()
    {
        ClickUp();
        // The charge uses the price at step + 1, the one the popup quotes.
        if (gunsprice[index].Bullets[GetUpdateForBullets(index) + 1] <= PlayerPrefs.GetInt("TotalCoins"))
        {
            // The step cap is checked again after the price lookup, so reaching this method at
            // step 5 reads price element 6.
            if(GetUpdateForBullets(index)<5)
            {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - gunsprice[index].Bullets[GetUpdateForBullets(index) + 1]);
            PlayerPrefs.SetInt("Gun_" + index + "_Bullets", GetUpdateForBullets(index) + 1);

            UpdateSlider(index);
            }
            
        }
        else
        {
            // The button only plays its click and opens the add screen; no coins or steps change.
            UI.ShowAddScreen();
        }
    }
    /// <summary>
    /// Works like SetUpdateForBullets, but on the damage step and prices.
    /// </summary>
    public void SetUpdateForDamage()
    {ClickUp();
        if (gunsprice[index].Damage[GetUpdateForDamage(index) + 1] <= PlayerPrefs.GetInt("TotalCoins"))
        {
            if(GetUpdateForDamage(index)<5)
            { 
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - gunsprice[index].Damage[GetUpdateForDamage(index) + 1]);
                PlayerPrefs.SetInt("Gun_" + index + "_Damage", GetUpdateForDamage(index) + 1);
                UpdateSlider(index);
            }
        }else
        {
            UI.ShowAddScreen();
        }
    }
    /// <summary>
    /// Works like SetUpdateForBullets, but on the clip-size step and prices.
    /// </summary>
    public void SetUpdateForClipSize()
    {ClickUp();
        if (gunsprice[index].ClipSize[GetUpdateForClipSize(index) + 1] <= PlayerPrefs.GetInt("TotalCoins"))
        {
            if(GetUpdateForClipSize(index)<5)
            {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - gunsprice[index].ClipSize[GetUpdateForClipSize(index) + 1]);
            PlayerPrefs.SetInt("Gun_" + index + "_ClipSize", GetUpdateForClipSize(index) + 1);
            UpdateSlider(index);
            }
        }
        else
        {
            UI.ShowAddScreen();
        }
    }
    /// <summary>
    /// Works like SetUpdateForBullets, but on the reload step and prices; the "speed" offer text
    /// calls this upgrade a reduction.
    /// </summary>
    public void SetUpdateForReloading()
    {ClickUp();
        if (gunsprice[index].ReloadingSpeed[GetUpdateForReloading(index) + 1] <= PlayerPrefs.GetInt("TotalCoins"))
        {
            if(GetUpdateForReloading(index)<5)
            {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - gunsprice[index].ReloadingSpeed[GetUpdateForReloading(index) + 1]);
            PlayerPrefs.SetInt("Gun_" + index + "_ReloadSpeed", GetUpdateForReloading(index) + 1);
            UpdateSlider(index);
            }
        }
        else
        {
            UI.ShowAddScreen();
        }
    }

    /// <summary>
    /// These getters return the stored step, or 0 when the key is missing.
    /// </summary>
    public int GetUpdateForBullets(int Gun)
    {
        return PlayerPrefs.GetInt("Gun_" + Gun + "_Bullets");
    }
    public int GetUpdateForDamage(int Gun)
    {
        return PlayerPrefs.GetInt("Gun_" + Gun + "_Damage");
    }
    public int GetUpdateForReloading(int Gun)
    {
        return PlayerPrefs.GetInt("Gun_" + Gun + "_ReloadSpeed");
    }
    public int GetUpdateForClipSize(int Gun)
    {
        return PlayerPrefs.GetInt("Gun_" + Gun + "_ClipSize");
    }
    public Text LevelTitle;
    public Text LevelDes;
    /// <summary>
    /// Only levels below "LevelCompleted" can be selected; with LevelCompleted 3, levels 1 and 2
    /// enable Play. The "Levels" pref set here is the one GameUI uses for its level bonus.
    /// </summary>
    public void LevelLoad(int Level)
    {
        if (Level < PlayerPrefs.GetInt("LevelCompleted"))
        {
            SetCurrentLevel(Level);
            EnableLevelStuff(Level);
            play.interactable = true;
            print("Current Level  :  " + PlayerPrefs.GetInt("Levels"));
        }
        else
        {
            play.interactable =false;
        }
    }
    private void EnableLevelStuff(int index)
    {
        LevelTitle.text = "Level " + PlayerPrefs.GetInt("Levels") + " Search and Kill Zombies";
        // The zombie count shown is the level's idle, loiter and patrol counts summed and
        // multiplied by 3, taken at "Levels" minus one.
        LevelDes.text = "Zombies " + ((LP.Idle_count[PlayerPrefs.GetInt("Levels") - 1] + LP.Loiter_count[PlayerPrefs.GetInt("Levels") - 1] + LP.Patrol_count[PlayerPrefs.GetInt("Levels") - 1])*3);

    }
    public void SetCurrentLevel(int Level)
    {
        PlayerPrefs.SetInt("Levels", Level);
    }
    public int GetCurrentLevel()
    {
         return PlayerPrefs.GetInt("Levels");
    }
    [Space(20)]
    [Header("\tMedicKits")]
    public int[] MedicKitsValues;
    public int[] MedicKitsCost;
    

    /// <summary>
    /// The value passed in picks the cost by matching MedicKitsValues in order, so the first equal
    /// entry wins; a value matching none of the first three only plays the click. Kits add to
    /// "CurrentMedic".
    /// </summary>
    public void MedicPackPurchase(int value)
    {
        ClickUp();
        if (value == MedicKitsValues[0])
        {
            if (MedicKitsCost[0] <= PlayerPrefs.GetInt("TotalCoins"))
            {
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - MedicKitsCost[0]);
                PlayerPrefs.SetInt("CurrentMedic", PlayerPrefs.GetInt("CurrentMedic") + value);
                UpdateShop();
            }
            else
            {
                UI.ShowAddScreen();
            }
        }
        else if (value == MedicKitsValues[1])
        {
            if (MedicKitsCost[1] <= PlayerPrefs.GetInt("TotalCoins"))
            {
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - MedicKitsCost[1]);
                PlayerPrefs.SetInt("CurrentMedic", PlayerPrefs.GetInt("CurrentMedic") + value);
                UpdateShop();
            }
            else { UI.ShowAddScreen(); }
        }
        else if (value == MedicKitsValues[2])
        {
            if (MedicKitsCost[2] <= PlayerPrefs.GetInt("TotalCoins"))
            {
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - MedicKitsCost[2]);
                PlayerPrefs.SetInt("CurrentMedic", PlayerPrefs.GetInt("CurrentMedic") + value);
                UpdateShop();
            }
            else
            {
                UI.ShowAddScreen();
            }
        }
    }

    [Space(20)]
    [Header("\tArmours")]
   
    public int[] ArmoursValues;
    public int[] ArmoursCost;

    /// <summary>
    /// Armour replaces "CurrentArmour" instead of adding to it and sets the counter to 1, which
    /// blocks every later armour purchase; GameUI loads this value as starting armour.
    /// </summary>
    public void ArmoursPurchase(int value)
    {
        ClickUp();
        if(PlayerPrefs.GetInt("ArmourPurchaseCounter")==1){
            return;
        }
        // Price is matched by value in the same way as the medic kits.
        if (value == ArmoursValues[0])
        {
            if (ArmoursCost[0] <= PlayerPrefs.GetInt("TotalCoins"))
            {
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - ArmoursCost[0]);
                PlayerPrefs.SetInt("ArmourPurchaseCounter",1);
                PlayerPrefs.SetInt("CurrentArmour", value);
                UpdateShop();
            }
            else
            {
                UI.ShowAddScreen();
            }
        }
        else if (value == ArmoursValues[1])
        {
            if (ArmoursCost[1] <= PlayerPrefs.GetInt("TotalCoins"))
            {
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - ArmoursCost[1]);
                PlayerPrefs.SetInt("ArmourPurchaseCounter", 1);
                PlayerPrefs.SetInt("CurrentArmour", value);
                UpdateShop();
            }
            else
            {
                UI.ShowAddScreen();
            }
        }
        else if (value == ArmoursValues[2])
        {
            if (ArmoursCost[2] <= PlayerPrefs.GetInt("TotalCoins"))
            {
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - ArmoursCost[2]);
                PlayerPrefs.SetInt("ArmourPurchaseCounter", 1);
                PlayerPrefs.SetInt("CurrentArmour", value);
                UpdateShop();
            }
            else
            {
                UI.ShowAddScreen();
            }
        }
    }
    [Space(20)]
    [Header("\tGrenades")]
   
    public int[] GrenadesValues;
    public int[] GrenadesCosts;
    /// <summary>
    /// Grenades add to "CurrentGrenade"; the price is matched by value in the same way as the medic
    /// kits, and unmatched values do nothing.
    /// </summary>
    public void GrenadesPurchase(int value)
    {
        ClickUp();
        if (value == GrenadesValues[0])
        {
            if (GrenadesCosts[0] <= PlayerPrefs.GetInt("TotalCoins"))
            {
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - GrenadesCosts[0]);
                PlayerPrefs.SetInt("CurrentGrenade", PlayerPrefs.GetInt("CurrentGrenade") + value);
                UpdateShop();
            }
            else
            {
                UI.ShowAddScreen();
            }
        }
        else if (value == GrenadesValues[1])
        {
            if (GrenadesCosts[1] <= PlayerPrefs.GetInt("TotalCoins"))
            {
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - GrenadesCosts[1]);
                PlayerPrefs.SetInt("CurrentGrenade", PlayerPrefs.GetInt("CurrentGrenade") + value);
                UpdateShop();
            }
            else
            {
                UI.ShowAddScreen();
            }
        }
        else if (value == GrenadesValues[2])
        {
            if (GrenadesCosts[2] <= PlayerPrefs.GetInt("TotalCoins"))
            {
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - GrenadesCosts[2]);
                PlayerPrefs.SetInt("CurrentGrenade", PlayerPrefs.GetInt("CurrentGrenade") + value);
                UpdateShop();
            }
            else
            {
                UI.ShowAddScreen();
            }
        }
    }

}
