/*
 * Drives the main menu scene as a set of pages: Menu, Settings, Store, LevelSelection and
 * PlayerSelection, plus an exit prompt. The string `currentPage` tracks which page is showing.
 * Each page is entered by a Tween method and left by a DeTween method, which slide panels with
 * iTween or fire "In"/"Out" Animator triggers. A move between pages usually runs the DeTween at
 * once and schedules the next Tween with Invoke after 0.25 s. Most button handlers first pass
 * through `IsClickable`, which allows one click per 0.25 s and plays the click sound. Coins and
 * unlocks live in `GameData`, and rewards from videos, sign-ins and a page visit arrive through
 * callbacks that act on the pending `rewardType`.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Facebook.Unity;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class MenuMonster : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake; being static, it points at whichever MenuMonster woke last.
	/// </summary>
	public static MenuMonster		instance;
	/// <summary>
	/// currentPage is the key that OnBack and OnPlus switch on. rewardType names the reward waiting
	/// to be paid, and OnCallBackVideo and OnApplicationFocus read it.
	/// </summary>
	private string 					currentPage,rewardType;

	public AudioSource 				bgMusic;
	public Text 					cashText;
	public Camera 					playerCam;
	public GameObject 				title,currencyPanel,bottomPanel_Menu,tapToPlay, backBtn;

	public GameObject 				fade_Settings,panelT_Setttings;
	public Sprite 					sprite_signInGoogle,sprite_signOutGoogle;
	public Image 					image_signInGoogle;

	public GameObject 				fade_Store,panelT_Store,bottomPanel_Store;
	public GameObject 				bottomPanel_LS,scrollview_LS;
	public RectTransform 			contentScorller;
	/// <summary>
	/// The page the Store was opened from, saved by OnPlus so OnBack can return there; OnBack then
	/// sets it to "Store".
	/// </summary>
	private string					lastPage;
	public GameObject 				exitPage;
	public Text 					priceText, topSpeedTxt;
	public Image 					speedBar,brakeBar,handlingBar;
	public GameObject[] 			players;
	public GameObject 				nextPlayerButton,prePlayerButton,buyButton_PS,playButton_PS,signInWithGoogle,signInWithFacebook;
	public GameObject 				playerFeatrue_PS, next_PS,pre_PS,playT_PS;

	/// <summary>
	/// Parallel per-vehicle tables indexed by currentPlayerIndex, which stays within 1 to 5. For
	/// example, index 3 shows price 3000, a speed bar of 0.75, a brake bar of 0.5 and a handling
	/// bar of 0.8.
	/// </summary>
	private int[] 					price = new int[]{0,1000,2000,3000,4000,5000};
	private float[] 				speed = new float[]{0,0.4f,0.6f,0.75f,0.8f,0.9f};
	private float[] 				brake = new float[]{0,0.9f,0.7f,0.5f,0.65f,0.8f};
	private float[] 				handling = new float[]{0,0.6f,0.4f,0.8f,0.6f,0.7f};
	private float[] 				topSpeed = new float[]{0,50,60,75,78,40};
	/// <summary>
	/// Kept in the range 1 to 5 by OnNextPlayer and OnPrePlayer, because players[1..5] and the stat
	/// tables are read at this index.
	/// </summary>
	private int 					currentPlayerIndex=1;
	/// <summary>
	/// Set when a locked level is tapped; a finished "Level" video unlocks this number.
	/// </summary>
	private int 					currentLevelClicked;

	public GameObject 				loadingObj;
	/// <summary>
	/// Time.time of the last click that IsClickable accepted; a rejected click does not update it.
	/// </summary>
	private float					currentClickTime=0;
	public GameObject 				page_fadeObj,page_SuccessfullyUnlockPlayer,page_Insufficient,page_levelisLock,page_successfullyGetCurrency,page_successfullyUnlockLevel,invalidObj,nonInvalidObj;
	/// <summary>
	/// Time.time when the Facebook page was opened, compared in OnApplicationFocus.
	/// </summary>
	private float 					appilcationOutTime;
	/// <summary>
	/// Counts the video callbacks toward the multi-video coin rewards and resets to 0 when they
	/// pay; the 1000 and 2000 tiers share this one counter.
	/// </summary>
	private int 					watchedIndex;
	/// <summary>
	/// Static, so it keeps its value across reloads of the menu scene. Start calls ShowAdvanceAd
	/// only while it is 0, and ShowAdvanceAd increments it.
	/// </summary>
	public static int 				countSBig;
	private JGoogleAnalytics 		jGoogleAnalytics;

	
	private void Awake()
	{
		// Set before anything else runs so other objects can reach this menu during their own
		// Start.
		instance=this;
		CheckBgMusic ();
	}
	
	public void CheckBgMusic()
	{
		// Only the exact value "Off" mutes the music; an unset key returns an empty string, so the
		// music stays on.
		if(PlayerPrefs.GetString("Music")=="Off")
		{
			bgMusic.enabled= false;
		}
		else
		{
			bgMusic.enabled=true;
		}
	}
	
	
	private void Start()
	{
		// The opening ad runs only on the first menu Start, because ShowAdvanceAd raises countSBig
		// above 0.
		if (countSBig == 0) {
			ShowAdvanceAd ();
		}
		// Hides the banner and the G+ overlay first; ShowGPlus is re-invoked later after a delay.
		HideBanner ();
		HideGPlus ();
		LoadCanShowInvalid ();

		// When the stored origin is "Com", the menu opens straight on vehicle selection. The
		// origin is reset to "Menu" so a later load starts on the main page.
		if (GameData.GetComeFrom () == "Com") {
			Invoke ("ShowGPlus", 1.5f);
			GameData.SetComeFrom ("Menu");
			TweenPlayerSelection ();
		} else {
			TweenMenu ();
		}

		// Runs on both paths so the vehicle panel already matches currentPlayerIndex and its
		// unlock state.
		CheckPlayerDetail();
		UpdateCurrency();
	}

	void UpdateCurrency ()
	{
		cashText.text=string.Empty + GameData.GetCoins();
	}
	
	private void Update()
	{
		// Unity maps the Android back key to Escape, so the hardware back button follows the same
		// page logic as the on-screen back button.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnBack();
	     }
	}
	
	
	private void TweenMenu()
	{
		Invoke ("ShowGPlus", 1.6f);
		currentPage = "Menu";
		Debug.Log ("Tween Menu");
		AnimateIn (title);
		// The onComplete callback calls EnableTimeToPlay on this object, so the tap prompt appears
		// only after the 0.85 s slide ends.
		iTween.MoveTo(bottomPanel_Menu.gameObject,iTween.Hash("y",0,"x",0,"islocal",true,"time",0.85f,"delay",0,"easetype",iTween.EaseType.easeInExpo,"onComplete","EnableTimeToPlay","oncompletetarget",gameObject));
		// On the main page the currency panel and back button sit at local y 280, while the other
		// pages bring them to 0.
		iTween.MoveTo(currencyPanel.gameObject,iTween.Hash("y",280,"x",0,	"islocal",true, "time",0.2,"delay",0,"easetype",iTween.EaseType.easeInExpo));
		iTween.MoveTo(backBtn.gameObject,iTween.Hash("y",280,"x",0,	"islocal",true, "time",0.2,"delay",0,"easetype",iTween.EaseType.easeInExpo));

	}
	
	void EnableTimeToPlay()
	{
		tapToPlay.SetActive(true);
	}
	
	private void DeTweenMenu()
	{
		AnimateOut (title);
		iTween.MoveTo(bottomPanel_Menu.gameObject,iTween.Hash("y",-258,"x",0,"islocal",true,"time",0.2,"delay",0,"easetype",iTween.EaseType.easeInExpo));
		// Hidden at once rather than after the slide, so it can't be tapped while leaving.
		tapToPlay.SetActive(false);
	}
	
	
	
	public void OnTapToPlay()
	{
		if(!IsClickable())return;
		Debug.Log ("ONTAPTOPLAY");
		DeTweenMenu();
		// The 0.25 s delay lets the 0.2 s slide-out finish before the next page moves in.
		Invoke("TweenLevelSelection",0.25f);
	}
	
	public void OnSettingsOpen()
	{
		if(!IsClickable())return;
		DeTweenMenu();
		Invoke("TweenSettings",0.25f);
	}
	
	private void TweenSettings()
	{
		// Refreshes the sign-in sprite before the panel shows, so it reflects the current
		// connection.
		CheckSettingsSignButton ();
		currentPage="Settings";
		fade_Settings.SetActive(true);
		AnimateIn(panelT_Setttings);
		iTween.MoveTo(backBtn.gameObject,iTween.Hash("y",0,"x",0,	"islocal",true, "time",0.2,"delay",0,"easetype",iTween.EaseType.easeInExpo));
	}
	
	private void DeTweenSettings()
	{
		fade_Settings.SetActive(false);
		AnimateOut(panelT_Setttings);
	}

	private void CheckSettingsSignButton ()
	{
		if (JGameServices.instance && JGameServices.instance.isAlreadyConnected ()) {
			image_signInGoogle.sprite = sprite_signOutGoogle;
		} else {
			image_signInGoogle.sprite = sprite_signInGoogle;
		}
	}

	public void OnSignInAtSettings ()
	{
		// Toggles the connection: signs out when connected, otherwise signs in.
		// CallBackSignInGoogle later refreshes the sprite after a sign-in.
		if (JGameServices.instance) {
			if(JGameServices.instance.isAlreadyConnected())
			{
				JGameServices.instance.SignOut();
			}else{
				JGameServices.instance.SignIn();
			}
		}
	}
	
	private void TweenStore()
	{
		LoadCanShowInvalid ();
		// Shows the "storepage" ad after a random delay between 1.45 and 1.65 s.
		StartCoroutine(ShowAd("storepage",1.45f,1.65f));
		currentPage="Store";
		fade_Store.SetActive(true);
		AnimateIn(panelT_Store);
		iTween.MoveTo(bottomPanel_Store.gameObject,iTween.Hash("y",0,"x",0,"islocal",true,"time",0.35,"delay",0,"easetype",iTween.EaseType.easeInExpo));
	}
	
	private void DeTweenStore()
	{
		fade_Store.SetActive(false);
		AnimateOut(panelT_Store);
		iTween.MoveTo(bottomPanel_Store.gameObject,iTween.Hash("y",-250,"x",0,"islocal",true,"time",0.2,"delay",0,"easetype",iTween.EaseType.easeInExpo));
	}
	
	
	public void OnPlus()
	{
		if(!IsClickable())return;
		// Saved before TweenStore runs, because TweenStore overwrites currentPage with "Store".
		lastPage = currentPage;
		Invoke("TweenStore", 0.25f);
		// Only the level and vehicle pages are slid out; from any other page the store opens over
		// the current one.
		switch(lastPage)
		{
		case "LevelSelection":
			DeTweenLevelSelection ();
			break;
		case "PlayerSelection":
			DeTweenPlayerSelection ();
			break;
		}
	}
	
	#region Level Selection
	
	private void TweenLevelSelection()
	{
		StartCoroutine(ShowAd("levelsel",1.45f,1.65f));
		// Scrolls so the current level comes first, with levels 400 units apart. For example,
		// level 3 gives x = (3-1)*-400 = -800.
		contentScorller.anchoredPosition=new Vector2((GameData.GetLevel()-1)*- 400,0);
		currentPage="LevelSelection";
			iTween.MoveTo(bottomPanel_LS.gameObject,iTween.Hash("y",0,"x",0,"islocal",true,"time",0.85f,"delay",0,"easetype",iTween.EaseType.easeInExpo));
			iTween.MoveTo(currencyPanel.gameObject,iTween.Hash("y",0,"x",0,	"islocal",true, "time",0.85f,"delay",0.2,"easetype",iTween.EaseType.easeInExpo));
			iTween.MoveTo(backBtn.gameObject,iTween.Hash("y",0,"x",0,	"islocal",true, "time",0.85f,"delay",0.2,"easetype",iTween.EaseType.easeInExpo));
			iTween.MoveTo(scrollview_LS.gameObject,iTween.Hash("x",0,	"islocal",true, "time",0.85f,"delay",0,"easetype",iTween.EaseType.easeInExpo));

	}
	private void DeTweenLevelSelection()
	{
		// Resets the scroll content to 0 and moves the scroll view out to local x 3109.
		iTween.MoveTo(contentScorller.gameObject,iTween.Hash("x",0,"y",0,"islocal",true, "time",0.85f,"delay",0,"easetype",iTween.EaseType.easeInExpo));
		iTween.MoveTo(bottomPanel_LS.gameObject,iTween.Hash("y",-258,"x",0,"islocal",true,"time",0.2,"delay",0,"easetype",iTween.EaseType.easeInExpo));
		iTween.MoveTo(scrollview_LS.gameObject,iTween.Hash("x",3109,"islocal",true, "time",0.15f,"delay",0,"easetype",iTween.EaseType.easeInExpo));
	}
	
	#endregion

	public void ExitGame()
	{
		Application.Quit ();
	}

	/// <summary>
	/// Unlike the "Menu" branch of OnBack, ShowExit and HideExit leave currentPage unchanged.
	/// </summary>
	public void ShowExit()
	{
		this.exitPage.SetActive (true);
		if (JAdsHandler.instance) {
			JAdsHandler.instance.ShowExitPage();
		}
	}
	
	public void HideExit()
	{
		if(!IsClickable())return;
		this.exitPage.SetActive(false);
		if(JAdsHandler.instance)
		{
			JAdsHandler.instance.HideAll();
		}
	}

	public void OnBack()
	{
		if(!IsClickable())return;
		// Maps each page to the one before it: Menu toggles the exit prompt, LevelSelection goes
		// to Menu, PlayerSelection to LevelSelection, and Settings to Menu. Store goes back to the
		// saved lastPage at once, without the 0.25 s delay.
		switch(currentPage)
		{
		case "Exit":
			exitPage.SetActive(false);
			if (JAdsHandler.instance) {
				JAdsHandler.instance.HideAll();
			}
			currentPage="Menu";
			break;
		case "Menu":
			exitPage.SetActive(true);
			if (JAdsHandler.instance) {
				JAdsHandler.instance.ShowExitPage();
			}
			currentPage="Exit";
			break;
		case "LevelSelection":
			DeTweenLevelSelection();
			Invoke("TweenMenu",0.25f);
			break;
		case "PlayerSelection":
			DeTweenPlayerSelection();
			Invoke("TweenLevelSelection",0.25f);
			break;
		case "Settings":
			DeTweenSettings ();
			Invoke ("TweenMenu", 0.25f);
			break;
		case "Store":
			DeTweenStore ();
			switch(lastPage)
			{
			case "LevelSelection":
				TweenLevelSelection ();
				break;
			case "PlayerSelection":
				TweenPlayerSelection ();
				break;
			}
			lastPage = "Store";
			break;
		}
	}


	#region Player Selection
	public void OnNextPlayer()
	{   if(!IsClickable())return;

		// Stops at 5, the last entry in players and the stat tables.
		if(currentPlayerIndex<5)
		{
			currentPlayerIndex+=1;
			CheckPlayerDetail();
		}
	}

	public void OnPrePlayer()
	{   if(!IsClickable())return;
		if(currentPlayerIndex>1)
		{
			currentPlayerIndex-=1;
			CheckPlayerDetail();
		}
	}

	/// <summary>
	/// First hides every vehicle and button, then re-enables only what applies. An unlocked vehicle
	/// gets Play; a locked vehicle 2 gets Google sign-in, a locked vehicle 3 gets Facebook sign-in,
	/// and any other locked vehicle gets Buy. At index 1 the previous arrow is hidden, and at index
	/// 5 the next arrow is hidden.
	/// </summary>
	void  CheckPlayerDetail()
	{
		priceText.text=string.Empty + price[currentPlayerIndex];
		speedBar.fillAmount = speed[currentPlayerIndex];
		brakeBar.fillAmount= brake[currentPlayerIndex];
		handlingBar.fillAmount= handling[currentPlayerIndex];

		// Covers players[1..5]; players[0] is never switched here.
		for(int i=1;i<6;i++)
			players[i].SetActive(false);

		buyButton_PS.SetActive(false);
		playButton_PS.SetActive(false);
		signInWithGoogle.SetActive (false);
		signInWithFacebook.SetActive (false);
		nextPlayerButton.SetActive (true);
		prePlayerButton.SetActive (true);

		if (currentPlayerIndex == 1) {
			prePlayerButton.SetActive (false);
		}
		if (currentPlayerIndex == 5) {
			nextPlayerButton.SetActive (false);
		}

		players[currentPlayerIndex].SetActive(true);

		if (GameData.IsVehicleUnlock (currentPlayerIndex)) {
			playButton_PS.SetActive (true);
		} 
		else {
			if(currentPlayerIndex == 2)
			{
				signInWithGoogle.SetActive(true);
			}
			else if(currentPlayerIndex == 3)
			{
				signInWithFacebook.SetActive(true);
			}
			else
				buyButton_PS.SetActive(true);
		} 
	}

	/// <summary>
	/// Not gated by IsClickable; it saves the chosen vehicle, then loads the game scene after 0.25
	/// s.
	/// </summary>
	public void OnPlayAt_PS()
	{
		GameData.SetVehicleNo(currentPlayerIndex);

		DeTweenPlayerSelection();
		StartCoroutine(LoadGame());

	}

	public void OnPurchase()
	{
		// For example, with 4500 coins and vehicle 4 priced at 4000, 500 coins remain and the
		// vehicle unlocks. With fewer coins than the price, nothing changes and the insufficient
		// page opens.
		if (GameData.GetCoins () >= price [currentPlayerIndex]) {
			GameData.SetCoins (GameData.GetCoins () - price [currentPlayerIndex]);
			GameData.UnLockVehicle (currentPlayerIndex);

			CheckPlayerDetail ();
			EnableObj (page_fadeObj);
			AnimateIn (page_SuccessfullyUnlockPlayer);
			UpdateCurrency();
		} else {
			EnableObj (page_fadeObj);
			AnimateIn (page_Insufficient);
		}
	}

	public void CallBackSignInFacebook ()
	{
		// Returns early when vehicle 3 is already unlocked, so repeated sign-ins don't show the
		// success page again.
		if (GameData.IsVehicleUnlock (3)) {
			return;
		}
		GameData.UnLockVehicle (3);
		AnimateIn (page_SuccessfullyUnlockPlayer);
		CheckPlayerDetail ();
	}

	public void CallBackSignInGoogle ()
	{
		// The settings sprite is refreshed even when vehicle 2 was already unlocked.
		CheckSettingsSignButton ();
		if (GameData.IsVehicleUnlock (2)) {
			return;
		}
		GameData.UnLockVehicle (2);
		AnimateIn (page_SuccessfullyUnlockPlayer);
		CheckPlayerDetail ();

	}

	public void OnSignToGoogleUnlock ()
	{
		if (JGameServices.instance) {
			JGameServices.instance.SignIn ();
		}
	}

	public void OnSignInFBToUnlock ()
	{
		if (JFacebook.instance) {
			JFacebook.instance.SignIn ();
		}
	}

	private void TweenPlayerSelection()
	{
		StartCoroutine(ShowAd("upgradepage",1.45f,1.65f));
		currentPage="PlayerSelection";
		CheckPlayerDetail();
		AnimateIn (playerFeatrue_PS);
			iTween.MoveTo(currencyPanel.gameObject,iTween.Hash("y",0,"x",0,	"islocal",true, "time",0.85f,"delay",0.2f,"easetype",iTween.EaseType.easeInExpo));
			iTween.MoveTo(backBtn.gameObject,iTween.Hash("y",0,"x",0,	"islocal",true, "time",0.85f,"delay",0.2f,"easetype",iTween.EaseType.easeInExpo));
			// The camera moves to this local position for vehicle selection, and
			// DeTweenPlayerSelection moves it back to (-493.23, -46.8, -12.16).
			iTween.MoveTo(playerCam.gameObject,iTween.Hash("x",-490,"y",-46.8,"z",-9,	"islocal",true, "time",1,"delay",0,"easetype",iTween.EaseType.easeInBack));
			iTween.MoveTo(next_PS.gameObject,iTween.Hash("y",0,"x",0,	"islocal",true, "time",0.45f,"delay",0,"easetype",iTween.EaseType.easeInExpo));
			iTween.MoveTo(pre_PS.gameObject,iTween.Hash("y",0,"x",0,	"islocal",true, "time",0.45f,"delay",0,"easetype",iTween.EaseType.easeInExpo));
			iTween.MoveTo(playT_PS.gameObject,iTween.Hash("y",0,"x",0,	"islocal",true, "time",0.85f,"delay",0,"easetype",iTween.EaseType.easeInExpo));
	}
	
	private void DeTweenPlayerSelection()
	{   
		AnimateOut (playerFeatrue_PS);
		iTween.MoveTo(playerCam.gameObject,iTween.Hash("x",-493.23,"y",-46.8,"z",-12.16, "islocal",true, "time",1,"delay",0,"easetype",iTween.EaseType.easeInBack));
		iTween.MoveTo(next_PS.gameObject,iTween.Hash("y",0,"x",258,	"islocal",true, "time",0.25,"delay",0,"easetype",iTween.EaseType.easeInExpo));
		iTween.MoveTo(pre_PS.gameObject,iTween.Hash("y",0,"x",-258,	"islocal",true, "time",0.25,"delay",0,"easetype",iTween.EaseType.easeInExpo));
		iTween.MoveTo(playT_PS.gameObject,iTween.Hash("y",-258,"x",0,"islocal",true,"time",0.35,"delay",0,"easetype",iTween.EaseType.easeInExpo));
	}
	#endregion



	#region Unlocking Levels

	public void OnYesToUnlock()
	{
		AnimateOut (page_levelisLock);
		// Set before the video is requested so OnCallBackVideo unlocks currentLevelClicked when
		// the video ends.
		rewardType = "Level";
        if (JUnityAds.instance)
        {
            JUnityAds.instance.GiveRewards();
        }
    }


	public void OnLevelSelection(int levelNo)
	{   
		// This check comes before IsClickable, so taps on locked levels skip the click limit and
		// the click sound.
		if(!GameData.IsLevelUnlock(levelNo))	//CLICK TO LOCK LEVEL
		{
			AnimateIn (page_levelisLock);
			EnableObj (page_fadeObj);
			currentLevelClicked=levelNo;
			return;
		}
		if(!IsClickable())return;

		GameData.SetLevel(levelNo);
		DeTweenLevelSelection ();
		Invoke("TweenPlayerSelection", 0.25f);
	}
	#endregion

	IEnumerator LoadGame()
	{   yield return new WaitForSeconds (0.25f);
		loadingObj.SetActive (true);
		yield return new WaitForSeconds (0);
		SceneManager.LoadScene("InGame");
	}


	#region  Utilities
	
	public void AnimateIn(GameObject obj)
	{
		// The target needs an Animator with an "In" trigger, and AnimateOut needs an "Out"
		// trigger.
		obj.GetComponent<Animator> ().SetTrigger ("In");
	}

	public void AnimateOut(GameObject obj)
	{
		obj.GetComponent<Animator> ().SetTrigger ("Out");
	}

	public void DisableObj(GameObject obj)
	{
		obj.SetActive (false);
	}

	public void EnableObj(GameObject obj)
	{
		obj.SetActive (true);
	}
	bool IsClickable()
	{
		// For example, clicks at 10.0 and 10.25 s are accepted while one at 10.1 s is rejected,
		// since a rejected click leaves currentClickTime unchanged.
		if(Time.time >=(currentClickTime+ 0.25f))
		{
			currentClickTime = Time.time;
			OnClick();
			return true;
		}
		else
			return false;
	}


	void OnClick()
	{
		if(PlayerPrefs.GetString("Sound")=="Off")return;
		GameObject soundTemp = Instantiate(Resources.Load("ButtonClick")) as GameObject;
		soundTemp.transform.position = Camera.main.transform.position;
		// The sound object survives a scene change, so the click can still be heard when LoadGame
		// switches scenes.
		DontDestroyOnLoad(soundTemp);
	}
	#endregion

    void LoadCanShowInvalid ()
	{
		// Shows exactly one of the two objects, chosen by the static BigAd2017.showInvalid flag.
		if (BigAd2017.showInvalid) {
			invalidObj.SetActive (true);
			nonInvalidObj.SetActive (false);
		} else {
			invalidObj.SetActive (false);
			nonInvalidObj.SetActive (true);
		}
	}

	public void OnWatchToGetCoins ()
	{
		rewardType = "Coins";
		if (JUnityAds.instance) {
			JUnityAds.instance.GiveRewards ();
		}
	}

	public void OnWatchToGetCoinsYes ()
	{
		// Same request as OnWatchToGetCoins, but it first closes the success page.
		AnimateOut (page_successfullyGetCurrency);
		rewardType = "Coins";
		if (JUnityAds.instance) {
			JUnityAds.instance.GiveRewards ();
		}
	}


	public void OnFacebookLike()
	{
		rewardType="Coins2000FB";
		// The leave time lets OnApplicationFocus check how long the app was out of focus.
		appilcationOutTime=Time.time;
		Application.OpenURL("https://www.facebook.com/SampleRacingPage");
	}
	
	void OnApplicationFocus(bool focus)
	{
		// Pays 2000 coins once focus returns more than 6 s after leaving, then clears rewardType
		// so it pays only once. For example, leaving at 20 s and returning at 25 s pays nothing,
		// and the pending reward stays for a later return after 26 s.
		if(focus && rewardType=="Coins2000FB" && Time.time > (appilcationOutTime+6))
		{
			GameData.SetCoins(GameData.GetCoins() + 2000);
			UpdateCurrency();
			AnimateIn(page_successfullyGetCurrency);
			rewardType=string.Empty;
		}
	}

	public void On1000Coins ()
	{

		rewardType = "Coins1000";
		if (JUnityAds.instance) {
			JUnityAds.instance.GiveRewards ();
		}
	}

	public void On2000Coins ()
	{
		rewardType = "Coins2000";
		if (JUnityAds.instance) {
			JUnityAds.instance.GiveRewards ();
		}
	}

	public void OnCallBackVideo()
	{   
		// Acts on rewardType. "Level" unlocks the tapped level and has every LevelButtons refresh
		// its lock; "Coins" adds 100.
		switch (rewardType) {
		
		case "Level":
			GameData.UnlockLevel(currentLevelClicked);
			LevelButtons[] levelButtons=FindObjectsOfType<LevelButtons>();
			foreach(LevelButtons oneButton in levelButtons)
			{
				oneButton.CheckLock();
			}
			AnimateIn(page_successfullyUnlockLevel);
			break;
		case "Coins":
			GameData.SetCoins(GameData.GetCoins()+ 100);
			UpdateCurrency();
			AnimateIn (page_successfullyGetCurrency);
			rewardType = string.Empty;
			break;
		case "Coins1000":
			// watchedIndex goes 0 to 3 over the first three callbacks, each asking for another
			// video, so the fourth pays 1000. For the 2000 tier the sixth callback pays.
			if (watchedIndex >= 3) {
				GameData.SetCoins (GameData.GetCoins () + 1000);
				UpdateCurrency();
				rewardType = string.Empty;
				watchedIndex = 0;
			} else {
				if (JNotificationNative.instance) {
					JNotificationNative.instance.ToastMsg ("Please Wait while getting video");
					// The next video is scheduled only when JNotificationNative.instance exists,
					// together with the toast.
					Invoke ("ShowUnityReward", 1f);
				}
				watchedIndex++;
			}
			break;
		case "Coins2000":
			if (watchedIndex >= 5) {
				GameData.SetCoins (GameData.GetCoins () + 2000);
				UpdateCurrency();
				rewardType = string.Empty;
				watchedIndex = 0;
			} else {
				if (JNotificationNative.instance) {
					JNotificationNative.instance.ToastMsg ("Please Wait while getting video");
					Invoke ("ShowUnityReward", 1f);
				}
				watchedIndex++;
			}
			break;
		}
	}

	/// <summary>
	/// Called by name through Invoke with a 1 s delay to request the next rewarded video.
	/// </summary>
	void ShowUnityReward ()
	{
		if (JUnityAds.instance) {
			JUnityAds.instance.GiveRewards ();
		}
	}


	#region GameAdsSystem

	public void OnMoreGame()
	{
		if (JAdsHandler.instance) {
			JAdsHandler.instance.ShowMoreGame ();
		}
	}

	void ShowCBigAd()
	{
        if (JAdsHandler.instance)
        {
			JAdsHandler.instance.ShowCBigAds ();
		}
	}
	#endregion

	#region GooglPlay

	public void OnLeaderBoard ()
	{
		if (JGameServices.instance) {
			JGameServices.instance.showLeaderBoard ();
		}
	}

	public void OnAchievements ()
	{
		if (JGameServices.instance) {
			JGameServices.instance.showAchievementsUI ();
		}
	}
	#endregion

	#region Social

	public void OnShare ()
	{
		if (JFacebook.instance) {
			JFacebook.instance.PostMsg ();
		}
	}

	public void OnRateNormal ()
	{
		Application.OpenURL("market://details?id=com.example.sampleapp");
	}
	#endregion

	void ShowAdvanceAd ()
	{
		// The big ad shows when countSBig is 0 or at least 4. Counts 1 to 3 show the "menu"
		// placement after a random 0 to 0.45 s instead.
		if (countSBig == 0 || countSBig>=4) {
			ShowCBigAd ();
		} else {
			StartCoroutine (ShowAd("menu", 0.0f, 0.45f));
		}
		countSBig++;
	}

	IEnumerator ShowAd (string at, float minDelay, float maxDelay)
	{
		// Waits a random time between minDelay and maxDelay seconds, then shows the ad placement
		// named by at, if a JAdController exists.
		yield return new WaitForSeconds (Random.Range (minDelay, maxDelay));
		if (FindObjectOfType<JAdController> ()) {
			FindObjectOfType<JAdController> ().ShowAd (at);
		}
	}
	private void SendDataToGoogle ()
	{
		// Keeps the earlier cached reference if no component is found now. The event carries the
		// saved "Level" int, which is 0 when unset.
		if (FindObjectOfType<JGoogleAnalytics> ()) {
			jGoogleAnalytics = FindObjectOfType<JGoogleAnalytics> ();
		}
		if (jGoogleAnalytics) {
			jGoogleAnalytics.SendView ("Menu");
			jGoogleAnalytics.SetKey ("SCREEN", "Menu");
			jGoogleAnalytics.SendEvent ("Level", string.Empty + PlayerPrefs.GetInt ("Level"), "At MENU");
		}
	}

	private void ShowGPlus ()
	{
		// Called by name through Invoke 1.5 or 1.6 s after a page appears, after Start has hidden
		// it.
		if (JAdController.instance) {
			JAdController.instance.ShowGPlus();
			JAdController.instance.ChangePositionToDefaultGplus ();
		}
	}

	private void HideGPlus ()
	{
		if (JAdController.instance) {
			JAdController.instance.HideGPlus();
		}
	}

	private void ShowBanner ()
	{
		if (JAdController.instance) {
			JAdController.instance.ShowBanner();
		}
	}

	private void HideBanner ()
	{
		if (JAdController.instance) {
			JAdController.instance.HideBanner();
		}
	}


}
