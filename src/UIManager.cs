/*
 * Drives a menu scene by switching panel GameObjects on and off. ButtonClick, ButtonClickStoreMenu
 * and BackButton set the currentscreen, popups and shoptype fields, then apply them by calling
 * ShowScreen, ShowPopUp and ShowShop in that order. Sound and music choices are stored in
 * PlayerPrefs as 0/1 ints, where 1 means off, and Update copies them into the two toggles every
 * frame. Start looks up the persistent ad component and the analytics object, then shows or hides
 * the banner depending on the loaded scene; OnLevelPlay starts an async load of the gameplay
 * scene, and Update draws its progress on LoadingBar.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
	public enum CurrentScreen
	{
		MainMenu = 0,
		Shop,
		LevelSelection,
		Setting,
		watchvideo
	
	};

	public enum ShopType
	{
		none = 0,
		Armour,
		Medic,
		Weapons

	};


	public enum PopUps
	{
		none = 0,
		Exit

	};
	
	public enum GameMode
	{
		Easy = 0,
		Medium,
		Hard

	};


	public GameObject MainMenu;
	public GameObject Shop;
	public GameObject Armour;
	public GameObject Weapons;
	public GameObject Medic;
	public GameObject LevelSelection;
	public GameObject WatchVideo;
	public GameObject Settings;
	public GameObject Exit;
	public GameObject LoadingScreen;

	
	public Image LoadingBar;
	private AsyncOperation asyn_Op;
    public CurrentScreen currentscreen;
	public PopUps popups;
	public ShopType shoptype;
	public GameMode gameMode;
	public GoogleMobileAdsImplement ads;
	public GoogleAnalyticsV3 ana;
	public AudioClip click;
	public AudioSource music;
	public Toggle mysound, mymusic;
	bool load;

	
	void ClickUp()
	{
		print ("Sound");
		// A stored 1 means sounds are muted, so the click is skipped; a missing key reads as 0, so
		// clicks play by default.
		if(PlayerPrefs.GetInt("sounds") == 1)return;
		audio.PlayOneShot (click);

	}
	void Awake()
	{
		// AudioSetting also calls this after it flips the musics flag, so the music source follows
		// the new value without reloading the scene.
		if(PlayerPrefs.GetInt("musics") == 1) { music.Stop ();}
		else { music.Play ();}
	
	}

	public void ShowAddScreen()
	{

		WatchVideo.SetActive(true);

	}
	public void hideAdScreen()
	{

		WatchVideo.SetActive(false);
		
	}
	// Use this for initialization
	void Start ()
	{

		ShowScreen (CurrentScreen.MainMenu);
		load = false;
		// Both lookups are dereferenced at once, so a scene without these objects throws here.
		ads = FindObjectOfType<GoogleMobileAdsImplement> ().GetComponent<GoogleMobileAdsImplement> ();
		ana = FindObjectOfType<GoogleAnalyticsV3> ().GetComponent<GoogleAnalyticsV3> ();
		ana.StartSession (); 
		if (Application.loadedLevel == 0) {
			ana.LogScreen ("MainMenu");

						// Invoke calls banner by name after one second; in any other scene the
						// banner is hidden instead.
						Invoke ("banner", 1.0f);
				} else {
						ads.HideBanner ();
				}


	}
		 void banner(){
				ads.ShowBanner ();
		}
	/// <summary>
	/// Flips the named 0/1 flag; a name other than "sounds" or "musics" does nothing. For "musics",
	/// Awake is run again to start or stop the music source to match.
	/// </summary>
	public void AudioSetting(string name)
	{
		if (name == "sounds") {
			if(PlayerPrefs.GetInt("sounds") == 0){PlayerPrefs.SetInt("sounds",1);}
			else { PlayerPrefs.SetInt("sounds", 0);}
				}
		if (name == "musics") {
					
					if (PlayerPrefs.GetInt ("musics") == 0) {
							PlayerPrefs.SetInt ("musics", 1);
						} else {
							PlayerPrefs.SetInt ("musics", 0);
						}
					Awake();
				}

	}

	// Update is called once per frame
	void Update ()
	{   
		// A toggle is on while its stored flag is 0, so both switches read as enabled unless the
		// player muted them.
		if (PlayerPrefs.GetInt ("sounds") == 0) {mysound.isOn = true;}
		else{ mysound.isOn = false;}
				if (PlayerPrefs.GetInt ("musics") == 0) {mymusic.isOn = true;} 
				else{ mymusic.isOn = false;}
				// asyn_Op is only assigned in OnLevelPlay, which sets load to true in the same
				// call, so the bar never reads an unassigned operation.
				if(load) {LoadingBar.fillAmount = asyn_Op.progress;}

	
	}

	/// <summary>
	/// Every case except watchvideo hides the main panels first; watchvideo shows WatchVideo on top
	/// of whatever is already visible.
	/// </summary>
	public void ShowScreen (CurrentScreen a)
	{
		if (a == CurrentScreen.MainMenu) {
			HideAllScreens ();
			MainMenu.SetActive (true);

				}
		else if(a == CurrentScreen.Shop){
				HideAllScreens ();
						Shop.SetActive (true);
				}
		else if(a == CurrentScreen.LevelSelection){
					HideAllScreens ();
						LevelSelection.SetActive (true);
				}
		else if(a == CurrentScreen.Setting)
				{
					HideAllScreens ();
						Settings.SetActive (true);
				}
				else if(a == CurrentScreen.watchvideo)
				{

					WatchVideo.SetActive (true);
					
				}

	}

	public void ShowPopUp(PopUps a)
	{
		if (a == PopUps.Exit) {
						HideAllPopUps();
						Exit.SetActive(true);
				}
		else if(a == PopUps.none)
				{				HideAllPopUps();
					
				}
	}

	/// <summary>
	/// Any other value, including none, only hides the three shop tabs.
	/// </summary>
	public void ShowShop(ShopType a)
	{
		if (a == ShopType.Armour) {
			HideShopScreen();
			Armour.SetActive(true);

				}
		else if(a == ShopType.Weapons)
				{
					HideShopScreen();
						Weapons.SetActive(true);
				}
		else if(a == ShopType.Medic)
				{
					HideShopScreen();
						Medic.SetActive(true);
				}
		else{
						HideShopScreen();

				}

	}

	/// <summary>
	/// Weapons, Medic and WatchVideo are left as they are here. The handlers clear the shop tabs by
	/// calling ShowShop after ShowScreen.
	/// </summary>
	public void HideAllScreens()
	{

		MainMenu.SetActive(false);
		Shop.SetActive (false);
		Armour.SetActive(false);

		LevelSelection.SetActive (false);
		
		
		Settings.SetActive (false);

		



	}
	public void HideAllPopUps()
	{
		
		
		Exit.SetActive (false);
	

		
		
		
		
		
	}

	public void HideShopScreen()
	{
		Armour.SetActive(false);
		Weapons.SetActive (false);
		Medic.SetActive (false);
	}

	public void ButtonClick(string ButtonName)
	{  
		ClickUp();

		// Play and Store take the same path and open the shop on the Weapons tab.
		switch(ButtonName)
		{

		case"Play":
			currentscreen = CurrentScreen.Shop;
			shoptype = ShopType.Weapons;
			ShowScreen(currentscreen);
			ShowPopUp(popups);
			ShowShop(shoptype);
			ana.LogScreen("Store Menu");
			break;
			
		case "Store":
			currentscreen = CurrentScreen.Shop;
			shoptype = ShopType.Weapons;
			ShowScreen(currentscreen);
			ShowPopUp(popups);
			ShowShop(shoptype);
			ana.LogScreen("Store Menu");

			break;

		case "Setting":
			currentscreen = CurrentScreen.Setting;

			ShowScreen(currentscreen);
			ShowPopUp(popups);
			ShowShop(shoptype);
			break;
		case "SettingBack":
			currentscreen = CurrentScreen.MainMenu;
			ShowScreen(currentscreen);
			ShowPopUp(popups);
			ShowShop(shoptype);
			break;
		// Each of these cases only opens an external store page and changes no panel state.
		case"GameOne":

			Application.OpenURL("https://play.google.com/store/apps/details?id=com.bridara.f16.jet.fighter.aircraft.simulator");
			
			break;
		case"GameTwo":
			
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.bridara.mountain.deer.hunting.arrow.shooter");
			
			break;
		case"GameThree":
			
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.bridara.tank.defender.blitz.battle");
			
			break;

		case"RateUs":
			
		
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.bridara.commandos.vs.zombies");
			
			break;


		
	
		}

	}

		public void ButtonClickStoreMenu(string ButtonName)
				{  ClickUp();

						switch (ButtonName) {
						case"Armour":
			
								currentscreen = CurrentScreen.Shop;
								shoptype = ShopType.Armour;
								ShowScreen (currentscreen);
								ShowPopUp (popups);
								ShowShop (shoptype);
								break;
			
						case "Weapons":
								currentscreen = CurrentScreen.Shop;
								shoptype = ShopType.Weapons;
								ShowScreen (currentscreen);
								ShowPopUp (popups);
								ShowShop (shoptype);

								break;

						case "Medic":
								currentscreen = CurrentScreen.Shop;
								shoptype = ShopType.Medic;
								ShowScreen (currentscreen);
								ShowPopUp (popups);
								ShowShop (shoptype);
								break;
			

						case"PlayLevelSelection":
			   
								currentscreen = CurrentScreen.LevelSelection;
								shoptype = ShopType.none;
								ShowScreen (currentscreen);
								ShowPopUp (popups);
								ShowShop (shoptype);
								break;

				

						}

				}


	public void BackButton(string Button)
	{  ClickUp();
		switch(Button){

   case "Shop":
			shoptype = ShopType.none;
			currentscreen = CurrentScreen.MainMenu;
			ShowScreen(currentscreen);
			ShowPopUp(popups);
			ShowShop(shoptype);
			break;
			
		case "Settings":
			shoptype = ShopType.none;
			popups = PopUps.none;
			currentscreen = CurrentScreen.MainMenu;
			ShowScreen(currentscreen);
			ShowPopUp(popups);
			ShowShop(shoptype);
			break;
			

		// Goes back to the shop on the Armour tab, not to the main menu.
		case "LevelType":
			shoptype = ShopType.Armour;
			popups = PopUps.none;
			currentscreen = CurrentScreen.Shop;
			ShowScreen(currentscreen);
			ShowPopUp(popups);
			ShowShop(shoptype);
			break;

		case"Exit":
			shoptype = ShopType.none;
			popups = PopUps.Exit;
			currentscreen = CurrentScreen.MainMenu;
			ShowScreen(currentscreen);
			ShowPopUp(popups);
			ShowShop(shoptype);
			// Opening the exit prompt also shows a default-zone video through the persistent ad
			// component.
			ads.ShowUnityAds();
			break;
		case"Yes":
			shoptype = ShopType.none;
			popups = PopUps.none;
			currentscreen = CurrentScreen.MainMenu;
			// No panels are refreshed because Application.Quit ends the app; in the editor the
			// call has no effect, so the screen stays as it was.
			Application.Quit();
			break;
		case "No":
			shoptype = ShopType.none;
			popups = PopUps.none;
			currentscreen = CurrentScreen.MainMenu;
			ShowScreen(currentscreen);
			ShowPopUp(popups);
			ShowShop(shoptype);
			break;

		// Only the fields change and no Show method runs, so the visible panels stay as they are
		// until another handler applies the new values.
		case "BackFromVideo":
			popups = PopUps.none;
			currentscreen = CurrentScreen.Shop;
			shoptype = ShopType.Weapons;
			break;

	

		}

	}

	public void OnLevelPlay()
	{
		ClickUp();
		LoadingScreen.SetActive(true);
		load = true;
		asyn_Op = Application.LoadLevelAsync("GamePlay");
		 // The interstitial is requested while the scene loads. ShowInterstitial shows it if it is
		 // already loaded, or else starts a new load.
		 ads.ShowInterstitial ();
		ads.HideBanner ();
	}

	static Dictionary<string, int> m_animationClips;
	
	static Dictionary<string, int> n_animationClips;
	
	static Dictionary<string, int> l_animationClips;
}
