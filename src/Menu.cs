/*
 * Drives the main menu scene. It slides UI panels with iTween between the menu, settings, store,
 * garage and level-select views, and moves the camera between its animated menu pose and the
 * garage pose. The string field currentPage records which view is up, and the open and close
 * methods read it to decide which panels to move back. Delayed Invoke calls chain the steps, so
 * one view's panels start leaving before the next view's panels arrive. Coins, stars, unlocked
 * levels, unlocked vehicles and the chosen level and vehicle are read and written through
 * GameData, and reward buttons store a reason in rewardFor that the CallBy methods later use to
 * pick the reward.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Menu:MonoBehaviour {
    public Animator camAnim;
    public GameObject rotatorScriptObj;
    public GameObject rotatorParentObj;
    Transform defaultRotatorScriptObj;
    Transform defaultRotatorParentObj;
    public Text coinsTxt;
    public Text starsTxt;
    public GameObject topPane;
    public GameObject bottomPanel;
    public GameObject title;
    public GameObject nextVehicle;
    public GameObject backVehicle;
    public GameObject bottomStorePanel;
    public GameObject topTaps;
    public GameObject backButton;
    public GameObject garageCam;
    public GameObject endCamPosObj;
    public GameObject SettingObj;
    /// <summary>
    /// Holds "", "Setting", "Store" or "Garage". The handlers compare against these exact strings,
    /// so a misspelt value skips a branch without any error.
    /// </summary>
    string currentPage=string.Empty;
    public GameObject unLockPanel;
    public GameObject loadPanel;
    public Text percentageLoading;
    public Image loadingFillImage;
    public GameObject succUnlockLevelPanelByVideo;
    /// <summary>
    /// Set by OnLevelClick when a locked level is tapped and read by both unlock callbacks, so the
    /// reward goes to the last locked level the player tapped.
    /// </summary>
    int levelToUnlock;
    public GameObject succUnlockLevelPanelByShare;
    public GameObject succ200CoinsPanelByVideo;
    public GameObject succ200CoinsPanelByShare;
    public GameObject ExitPage;
    /// <summary>
    /// Kept so OnCloseExitPage can stop the typing animation that ShowExitPage starts.
    /// </summary>
    Coroutine rateRoutine;
    /// <summary>
    /// Holds "", "UnlockLevel" or "Get200". The reward buttons set it and CallByVideo and
    /// CallByShare branch on it, so it must be set before the reward flow starts.
    /// </summary>
    string rewardFor=string.Empty;
    /// <summary>
    /// AnimateRateTxt types this out one character at a time.
    /// </summary>
    string rateString="What you think about the game?";
    public Text rateTxt_Exit;
    public Text FeedBackUsTxt_Exit;
    public GameObject noCoinsPanel;
    public Text priceText;
    public Text topSpeedTxt;
    public Image speedBar;
    public Image brakeBar;
    public Image handlingBar;
    public GameObject vehicleBuyBtn;
    public GameObject vehiclePurchasedSymbol;
    public GameObject[] cars;
    public GameObject vehicleUnlockPanel;
    public GameObject onButtonRight;
    public GameObject onButtonLeft;
    public GameObject onButtonMiddle;
    public GameObject dealObj;
    public GameObject coinObj;
    public GameObject garageObj;
    /// <summary>
    /// Index 0 is a placeholder; vehicles run from 1 to 5, the range OnNextVehicle and OnPreVehicle
    /// keep.
    /// </summary>
    public int[] price = new int[6]{ 0, 1000, 2000, 3000, 4000, 5000 };
    /// <summary>
    /// Speed, brake and handling are image fill amounts from 0 to 1, indexed like price. topSpeed
    /// is shown as text with "mph" appended, so vehicle 3 shows "Top Speed: 75mph".
    /// </summary>
    public float[] speed = new float[6]{ 0f, 0.4f, 0.6f, 0.75f, 0.8f, 0.9f };
    public float[] brake = new float[6]{ 0f, 0.9f,0.7f,0.5f,0.65f,0.8f };
    public float[] handling = new float[6]{ 0f, 0.6f,0.4f,0.8f, 0.6f, 0.7f };
    public float[] topSpeed = new float[6]{ 0f, 50f,60f,75f, 78f, 40f };
    /// <summary>
    /// The selected vehicle. Start loads it from GameData, and the arrow buttons keep it between 1
    /// and 5.
    /// </summary>
    int curretVehicleIndex=1;
    /// <summary>
    /// The visible level set. It is 0 until TweenSelection first runs, and after that the next and
    /// back buttons keep it between 1 and 4.
    /// </summary>
    int currentSet;
    public GameObject[] Levelsets;
    public GameObject nextLevelSel;
    public GameObject backLevelSel;
    public GameObject backButtonSel;
    public GameObject stepDown;


    /// <summary>
    /// Static, so the count carries across reloads of this scene in the same run. ShowAdvanceAd
    /// reads it and raises it.
    /// </summary>
    public static int countSBig;

    public GameObject onPurchaseInAppCoinsPanel;

    public GameObject onPurchaseInAppUlockVehPanel;
    void Awake(){
    


    }

	void Start () {
       
        // Only the first menu load in a run requests the opening ad, because ShowAdvanceAd raises
        // the counter above 0.
        if (countSBig == 0)
        {
            ShowAdvanceAd();
        }
        HideBanner();
        HideGPlus();
        UpdateCurrency();
        defaultRotatorParentObj = rotatorParentObj.transform;
        defaultRotatorScriptObj = rotatorScriptObj.transform;
        // Restores the last chosen vehicle before the garage view may open below, because
        // TweenGarage calls CheckDetail with this index.
        curretVehicleIndex = GameData.GetVehicleNo();
        // "Com" sends the player straight to the garage and skips the intro. Resetting the value
        // to "Menu" makes the next load play the normal camera intro.
        if (GameData.GetComeFrom() == "Com") {
            Invoke("ShowGPlus", 1.5f);
            GameData.SetComeFrom("Menu");
            TweenGarage();
            TweenTopPanel();
        }
        else
        {
            // The animator's Menu trigger plays the camera intro, and TweenM brings in the panels
            // 2.5 s later.
            camAnim.SetTrigger("Menu");
            Invoke("TweenM",2.5f);
        }
    }
    void UpdateCurrency(){
        coinsTxt.text = GameData.GetCoins()+ "";
        int totalStar = 0;
        // This sums stars for levels 1 to 16. The result is shown against a fixed total of
        // 48.
        for (int i = 1; i <= 16; i++) {
            totalStar += GameData.GetCurrentLevelStar(i);
        }
        if (totalStar >= 20) {
        }
        // With three levels at 3 stars and one at 2, totalStar is 11 and the label reads "11/48".
        starsTxt.text = totalStar + "/48";
    }
    /// <summary>
    /// The same slide-in as TweenM, but the panels have no delay and ShowGPlus is not scheduled.
    /// </summary>
    void TweenMenu(){
        HideBanner();

        iTween.MoveTo(title.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(bottomPanel.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(topPane.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    }

    /// <summary>
    /// The title arrives at once, the bottom and top panels wait 0.5 s, and ShowGPlus runs 1.6 s
    /// later, after the 1 s tweens have ended.
    /// </summary>
    void TweenM(){
        
        Invoke("ShowGPlus", 1.6f);
        HideBanner();
        iTween.MoveTo(title.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(bottomPanel.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0.5, "easetype", "bounce"));
        iTween.MoveTo(topPane.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0.5, "easetype", "bounce"));
  
    }

    /// <summary>
    /// Sends the top panel to local y 366, the reverse of TweenTopPanel.
    /// </summary>
    void DeTweenTopPanel(){
        iTween.MoveTo(topPane.gameObject, iTween.Hash("y", 366, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    
    }
    void TweenTopPanel(){
        iTween.MoveTo(topPane.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    
    }
    /// <summary>
    /// Sends the title and bottom panel to the positions that OnSetting and TweenSelection also use
    /// for them. The top panel stays where it is.
    /// </summary>
    void DeTweenMenu(){
        iTween.MoveTo(title.gameObject, iTween.Hash("x", 739, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(bottomPanel.gameObject, iTween.Hash("y", -200, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));

    }

    /// <summary>
    /// Opens the store on the coins tab; TweenStore is the same except that it opens the deals tab.
    /// CheckDetail runs before SwitchTap so the tab switch decides the vehicle arrows last, and
    /// both store tabs hide them.
    /// </summary>
    void OnStoreCoins(){
        StartCoroutine(ShowAd("storepage", 1.45f, 1.65f));
        iTween.MoveTo(backButton.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(bottomStorePanel.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(topTaps.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        CheckDetail();
        SwitchTap(1);
        currentPage = "Store";
    }

    void TweenStore(){
        StartCoroutine(ShowAd("storepage", 1.45f, 1.65f));
        iTween.MoveTo(backButton.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(bottomStorePanel.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(topTaps.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        CheckDetail();
        SwitchTap(0);
        currentPage = "Store";
    }

    /// <summary>
    /// currentPage is set before SwitchTap(-1) runs. SwitchTap(-1) calls TweenGarage again when the
    /// page is "Store", and setting the page first keeps that from happening here.
    /// </summary>
    void TweenGarage(){
        StartCoroutine(ShowAd("upgradepage", 1.45f, 1.65f));
        currentPage = "Garage";
        iTween.MoveTo(bottomStorePanel.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(backButton.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(topTaps.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(nextVehicle.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(backVehicle.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        // The camera is handed to the garage after 1 s. Until then the animator, given the Garage
        // trigger below, drives it.
        Invoke("ParentToGarageCam", 1f);
        // SwitchTap(-1) turns both vehicle arrows on, then CheckDetail hides the arrow at the end
        // of the range, so for vehicle 1 the back arrow ends up hidden.
        SwitchTap(-1);
        CheckDetail();
        camAnim.SetTrigger("Garage");

    }

    /// <summary>
    /// The animator is disabled first, otherwise it would keep overwriting the transform the tweens
    /// set. The camera is moved under garageCam's parent so that garageCam's local position and
    /// angles can serve as targets in the same space. Both tweens take 2 s.
    /// </summary>
    void ParentToGarageCam(){
        camAnim.enabled = false;

        camAnim.gameObject.transform.parent = garageCam.transform.parent.transform;

        iTween.MoveTo(camAnim.gameObject, iTween.Hash("x", garageCam.transform.localPosition.x, "y", garageCam.transform.localPosition.y, "z", garageCam.transform.localPosition.z, "islocal", true, "time", 2, "delay", 0, "easetype", "bounce"));
        iTween.RotateTo(camAnim.gameObject, iTween.Hash("x", garageCam.transform.localEulerAngles.x, "y", garageCam.transform.localEulerAngles.y, "z", garageCam.transform.localEulerAngles.z, "islocal", true, "time", 2, "delay", 0, "easetype", "bounce"));


    }

    /// <summary>
    /// From the store, only the store panels leave and the view falls back to the garage tab;
    /// currentPage is cleared first so SwitchTap(-1) does not rerun the garage tweens. From any
    /// other page, the garage panels and arrows leave and the camera goes back to its animator.
    /// </summary>
    void DeTweenGarage(){

        if (currentPage == "Store") {
            currentPage = string.Empty;
            DeTweenStore();
            SwitchTap(-1);
            return;
        }
        iTween.MoveTo(backButton.gameObject, iTween.Hash("y",-100, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(topTaps.gameObject, iTween.Hash("y",100, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(bottomStorePanel.gameObject, iTween.Hash("y", -100, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(nextVehicle.gameObject, iTween.Hash("x", 820, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(backVehicle.gameObject, iTween.Hash("x", -1448, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        // Detaching the camera before the animator is re-enabled undoes ParentToGarageCam and
        // hands the camera back to the Menu animation.
        camAnim.gameObject.transform.parent = null;
        SwitchTap(-1);
        camAnim.enabled = true;

        camAnim.SetTrigger("Menu");
        Invoke("ResetParentToMenuCam",0f);
    }
    /// <summary>
    /// Uses the same exit positions as the store half of DeTweenGarage, without touching the
    /// vehicle arrows or the camera.
    /// </summary>
    void DeTweenStore(){
        iTween.MoveTo(backButton.gameObject, iTween.Hash("y", -100, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(topTaps.gameObject, iTween.Hash("y", 100, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(bottomStorePanel.gameObject, iTween.Hash("y", -100, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    }

    void ResetParentToMenuCam(){

    }

    /// <summary>
    /// Settings slide in while the title leaves to x 739, the same spot DeTweenMenu uses.
    /// </summary>
    public void OnSetting(){
        OnClick();
        currentPage = "Setting";
        iTween.MoveTo(SettingObj.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(title.gameObject, iTween.Hash("x", 739, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    }

    /// <summary>
    /// Puts settings back at x -800, the position other handlers also use to close it, and returns
    /// the title to x 0.
    /// </summary>
    public void OnCloseSetting(){
        OnClick();
        currentPage = string.Empty;
        iTween.MoveTo(SettingObj.gameObject, iTween.Hash("x", -800, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(title.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    }

    /// <summary>
    /// An open settings panel closes in 0.5 s, and the store opens after the same 0.5 s, so the two
    /// do not overlap. The menu slides out meanwhile.
    /// </summary>
    public void OnStore(){
        OnClick();
        if (currentPage == "Setting") {
            currentPage = string.Empty;
            iTween.MoveTo(SettingObj.gameObject, iTween.Hash("x", -800, "islocal", true, "time", 0.5, "delay", 0, "easetype", "bounce"));
        }

        Invoke("TweenStore", 0.5f);
        DeTweenMenu();
    }
    /// <summary>
    /// Same flow as OnStore, but it opens the coins tab through OnStoreCoins.
    /// </summary>
    public void OnStoreCoinClick(){
        OnClick();
        if (currentPage == "Setting") {
            currentPage = string.Empty;
            iTween.MoveTo(SettingObj.gameObject, iTween.Hash("x", -800, "islocal", true, "time", 0.5, "delay", 0, "easetype", "bounce"));
        }

        Invoke("OnStoreCoins", 0.5f);
        DeTweenMenu();
    }

    void SetRotatorToDefault(){

    
        rotatorParentObj.transform.position = defaultRotatorParentObj.position;
        rotatorParentObj.transform.rotation = defaultRotatorParentObj.rotation;

        rotatorScriptObj.transform.position = defaultRotatorScriptObj.position;
        rotatorScriptObj.transform.rotation = defaultRotatorScriptObj.rotation;
    
    }

    /// <summary>
    /// Leaving the garage goes to level select, not to the main menu. TweenSelection runs 0.56 s
    /// after the garage panels start to leave.
    /// </summary>
    public void OnGarageBack(){
        OnClick();
        DeTweenGarage();
        
        Invoke("TweenSelection",0.56f);
    }
    /// <summary>
    /// Slides the menu out and opens the garage 0.56 s later. OnLevelClick also ends here once a
    /// level is chosen.
    /// </summary>
    public void OnMenuPlay(){

        OnClick();
        if (currentPage == "Setting") {
            currentPage = string.Empty;
            iTween.MoveTo(SettingObj.gameObject, iTween.Hash("x", -800, "islocal", true, "time", 0.5, "delay", 0, "easetype", "bounce"));
        }
        DeTweenMenu();
        Invoke("TweenGarage",0.56f);
    }

    /// <summary>
    /// No DeTweenMenu call is needed, because TweenSelection moves the title and bottom panel out
    /// itself.
    /// </summary>
    public void OnLevelSelPlay(){
        OnClick();
        if (currentPage == "Setting") {
            currentPage = string.Empty;
            iTween.MoveTo(SettingObj.gameObject, iTween.Hash("x", -800, "islocal", true, "time", 0.5, "delay", 0, "easetype", "bounce"));
        }
        Invoke("TweenSelection",0.56f);
    }
    /// <summary>
    /// DeTweenSelection brings the title and bottom panel back, so this returns to the main menu.
    /// </summary>
    public void OnLevelSelBack(){
        OnClick();
        DeTweenSelection();
    }
    /// <summary>
    /// The upper bound of 4 matches CheckCurrentSet, which hides the next button on set 4.
    /// </summary>
    public void OnNextLevelSel(){
        OnClick();
        if (currentSet < 4) {
            currentSet++;
            CheckCurrentSet();
        }
    
    }
    /// <summary>
    /// A locked level opens the unlock panel and is remembered for the unlock callbacks. An
    /// unlocked level is stored in GameData, and the level-select panels leave while the title and
    /// bottom panel stay out. OnMenuPlay then opens the garage.
    /// </summary>
    public void OnLevelClick(int levelNo){
        OnClick();
        if (!GameData.IsLevelUnlock(levelNo)) {
            levelToUnlock = levelNo;
            unLockPanel.SetActive(true);
            return;
        }
        GameData.SetLevel(levelNo);
        DeTweenOnlySelection();
        OnMenuPlay();
    }
    /// <summary>
    /// The chosen vehicle is written to GameData before the scene loads, so the game scene can read
    /// it. The banner is shown and the GPlus element hidden during loading.
    /// </summary>
    public void OnParkNow(){
        OnClick();
        GameData.SetVehicleNo(curretVehicleIndex);
        ShowBanner();
        HideGPlus();
        loadPanel.SetActive(true);
        StartCoroutine(LoadGame());
    }

    /// <summary>
    /// Fills the bar in 101 steps, with i from 0 to 100, so the last step shows "100%" and a full
    /// fill; at i = 50 the fill is 0.5. Each step waits at least 0.01 s, so the bar takes about a
    /// second or more before LoadScene runs.
    /// </summary>
    IEnumerator LoadGame(){
        for (int i = 0; i < 101; i++) {
            float percent = (float)i / 100;
            percentageLoading.text = i + "%";
            loadingFillImage.fillAmount = percent;

            yield return new WaitForSeconds(0.01f);
        }

        SceneManager.LoadScene("InGame");
    }

    /// <summary>
    /// Sets the reason before posting so that CallByShare unlocks levelToUnlock. Nothing is posted
    /// if no JFacebook instance exists.
    /// </summary>
    public void OnShareToUnlock(){
        OnClick();
        rewardFor = "UnlockLevel";
        if (JFacebook.instance) {
            JFacebook.instance.PostMsg();
        }
    }
    public void OnShareToGet200(){
        OnClick();
        rewardFor = "Get200";
        if (JFacebook.instance) {
            JFacebook.instance.PostMsg();
        }
    }
    /// <summary>
    /// Only records the Get200 reason; this method gives no reward itself.
    /// </summary>
    public void OnClaim(){
        OnClick();
        rewardFor = "Get200";

    }
    /// <summary>
    /// Stores Get200 so that CallByVideo adds coins when it is called. The video is requested only
    /// when a JUnityAds instance exists.
    /// </summary>
    public void OnWatchToGet200(){
        OnClick();
        rewardFor = "Get200";
        if (JUnityAds.instance) {
            JUnityAds.instance.GiveRewards();
        }
    }
    public void OnVideoForUnlock(){
        OnClick();
        rewardFor = "UnlockLevel";
        if (JUnityAds.instance) {
            JUnityAds.instance.GiveRewards();
        }
    }

    /// <summary>
    /// Opens the store page, and CallByRate runs at once. CallByRate adds no coins; it only closes
    /// the exit page if that page is open.
    /// </summary>
    public void OnRateToGet200(){
        OnClick();

        Debug.Log("IsrateStarted");
        rewardFor = "Get200";
        Application.OpenURL("market://details?id=com.example.sampleapp");
        CallByRate();
    }
    public void CallByRate(){
        switch (rewardFor) {
            case "Get200":
                if (ExitPage.activeInHierarchy) {
                    OnCloseExitPage();
                }
            break;

        }
    }
    /// <summary>
    /// Dispatches on the reason saved by the last reward button. An empty or unknown value does
    /// nothing.
    /// </summary>
    public void CallByVideo(){
        switch (rewardFor) {
            case "Get200":
                CallBackGet200CoinsByVideo();
                break;

            case "UnlockLevel":
                CallBackUnlockLevelByVideo();
                break;
        }
    }
    /// <summary>
    /// The same dispatch as CallByVideo, but it leads to the share success panels.
    /// </summary>
    public void CallByShare(){
        switch (rewardFor) {
            case "Get200":
                CallBackGet200CoinsByShare();
                break;
            
            case "UnlockLevel":
                CallBackUnlockLevelByShare();
                break;
        }
    }
    public void OnQuit(){
        Application.Quit();
    
    }
    /// <summary>
    /// Unlocks the level saved by OnLevelClick, then asks every LevelButtons in the scene to
    /// recheck its lock so the change shows at once. It closes the unlock panel and shows the
    /// success panel.
    /// </summary>
    public void CallBackUnlockLevelByVideo(){
        GameData.UnlockLevel(levelToUnlock);
        LevelButtons[] levelButtons = FindObjectsOfType<LevelButtons>();
        foreach (LevelButtons oneButton in levelButtons) {
            oneButton.CheckLock();
        }
        OnUnlockPanelClose();
        succUnlockLevelPanelByVideo.SetActive(true);
    }
    public void OnCloseSuccUnlockLevelPanelByVide(){
        OnClick();
        succUnlockLevelPanelByVideo.SetActive(false);
    }
    /// <summary>
    /// Same steps as the video version; only the success panel differs.
    /// </summary>
    public void CallBackUnlockLevelByShare(){
        GameData.UnlockLevel(levelToUnlock);
        LevelButtons[] levelButtons = FindObjectsOfType<LevelButtons>();
        foreach (LevelButtons oneButton in levelButtons) {
            oneButton.CheckLock();
        }
        OnUnlockPanelClose();
        succUnlockLevelPanelByShare.SetActive(true);
    }
    public void OnCloseSuccUnlockLevelPanelByShare(){
        OnClick();
        succUnlockLevelPanelByShare.SetActive(false);
    }

    /// <summary>
    /// Adds 200 to the saved balance and refreshes the label, so 850 coins become 1050.
    /// </summary>
    public void CallBackGet200CoinsByVideo(){
        GameData.SetCoins(GameData.GetCoins() + 200);
        UpdateCurrency();
        succ200CoinsPanelByVideo.SetActive(true);
    }

    public void OnSuccess200CoinsPanelCloseByVideo(){
        OnClick();
        succ200CoinsPanelByVideo.SetActive(false);
    }

    public void CallBackGet200CoinsByShare(){
        GameData.SetCoins(GameData.GetCoins() + 200);
        UpdateCurrency();
        succ200CoinsPanelByShare.SetActive(true);
    }

    public void OnSuccess200CoinsPanelCloseByShare(){
        OnClick();
        succ200CoinsPanelByShare.SetActive(false);
    }

    /// <summary>
    /// The coroutine handle is stored so OnCloseExitPage can stop the typing partway through.
    /// </summary>
    public void ShowExitPage(){
        OnClick();
        ExitPage.SetActive(true);
        rateRoutine = StartCoroutine(AnimateRateTxt());
    }

    /// <summary>
    /// After 0.35 s the feedback label appears, and 0.35 s later the question types out. i runs up
    /// to rateString.Length inclusive because Substring(0, Length) is the whole string. The
    /// 30-character question takes 31 steps of 0.08 s, about 2.5 s.
    /// </summary>
    IEnumerator AnimateRateTxt(){
        yield return new WaitForSeconds(0.35f);
        FeedBackUsTxt_Exit.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.35f);
        for (int i = 0; i <= rateString.Length; i++) {
            rateTxt_Exit.text = rateString.Substring(0,i);
            yield return new WaitForSeconds(0.08f);
        }
    }

    /// <summary>
    /// Stopping the coroutine before clearing the text keeps it from writing letters back after the
    /// reset. Clearing both labels makes the next opening start blank.
    /// </summary>
    public void OnCloseExitPage(){
        if (rateRoutine != null) {
            StopCoroutine(rateRoutine);
        }
        FeedBackUsTxt_Exit.gameObject.SetActive(false);
        rateTxt_Exit.text = string.Empty;
        OnClick();
        ExitPage.SetActive(false);
    }

    /// <summary>
    /// Opens the store coins tab at once, without the menu exit tweens that OnStoreCoinClick uses.
    /// </summary>
    public void OnBuyCoins(){
        OnClick();
        OnStoreCoins();
        noCoinsPanel.SetActive(false);
    }
    public void OnCloseNoCoinsPanel(){
        OnClick();
        noCoinsPanel.SetActive(false);
    }

    public void OnUnlockPanelClose(){
        OnClick();
        unLockPanel.SetActive(false);
    }

    /// <summary>
    /// The lower bound of 1 matches CheckCurrentSet, which hides the back button on set 1.
    /// </summary>
    public void OnPreLevelSel(){

        OnClick();
        if (currentSet > 1) {
            currentSet--;
            CheckCurrentSet();
        }
    }

    /// <summary>
    /// The upper bound of 5 matches the last entry of the stat arrays and of cars.
    /// </summary>
    public void OnNextVehicle(){
        OnClick();
        if (curretVehicleIndex < 5) {
            curretVehicleIndex++;
            CheckDetail();
        }
    }

    public void OnPreVehicle(){
        OnClick();
        if (curretVehicleIndex > 1) {
            curretVehicleIndex--;
            CheckDetail();
        }
    }

    public void OnPurchase(){
        // The check uses >=, so an exact balance is enough.
        if (GameData.GetCoins() >= price[curretVehicleIndex]) {
            // With 2500 coins, vehicle 2 at 2000 leaves 500 and unlocks the vehicle. With 1500
            // coins, the no-coins panel opens instead. CheckDetail then hides the buy button for
            // the bought vehicle.
            GameData.SetCoins(GameData.GetCoins() - price[curretVehicleIndex]);
            GameData.UnLockVehicle(curretVehicleIndex);
            vehicleUnlockPanel.SetActive(true);
            CheckDetail();
            UpdateCurrency();
        }
        else {
            noCoinsPanel.SetActive(true);
        }
    }
    public void OnVehicleUnlockPanelClose(){
        vehicleUnlockPanel.SetActive(false);
        OnClick();
    }

    /// <summary>
    /// Reads every stat at the current index from the parallel arrays, so cars, price, speed,
    /// brake, handling and topSpeed all need entries up to index 5. All five car models are hidden
    /// and only the current one is shown. The arrows hide at the ends of the range, and the buy
    /// button shows only for a vehicle that GameData reports as locked.
    /// </summary>
    void CheckDetail(){
        priceText.text = string.Empty + price[curretVehicleIndex];
        topSpeedTxt.text = "Top Speed: " + topSpeed[curretVehicleIndex] + "mph";
        speedBar.fillAmount = speed[curretVehicleIndex];
        brakeBar.fillAmount = brake[curretVehicleIndex];
        handlingBar.fillAmount = handling[curretVehicleIndex];
        for (int i = 1; i < 6; i++) {
            cars[i].SetActive(false);
        }
        nextVehicle.SetActive(true);
        backVehicle.SetActive(true);
        if (curretVehicleIndex == 1)
            backVehicle.SetActive(false);
        if (curretVehicleIndex == 5)
            nextVehicle.SetActive(false);
        cars[curretVehicleIndex].SetActive(true);
        if (GameData.IsVehicleUnlock(curretVehicleIndex)) {
            vehicleBuyBtn.SetActive(false);
            vehiclePurchasedSymbol.SetActive(true);
        }
        else {
            vehicleBuyBtn.SetActive(true);
            vehiclePurchasedSymbol.SetActive(false);
        }
    
    }

    /// <summary>
    /// -1 is the garage tab, 0 the deals tab and 1 the coins tab. Each case shows its own highlight
    /// button and content object and hides the other two. Any other number changes nothing.
    /// </summary>
    public void SwitchTap(int tapNo){
        switch (tapNo) {
            case -1:
                onButtonRight.SetActive(false);
                onButtonLeft.SetActive(true);
                onButtonMiddle.SetActive(false);
                garageObj.SetActive(true);
                dealObj.SetActive(false);
                coinObj.SetActive(false);
                nextVehicle.SetActive(true);
                backVehicle.SetActive(true);

                // Coming back from the store reruns TweenGarage. TweenGarage sets the page to
                // "Garage" before it calls back into this case, so the recursion stops after one
                // level.
                if(currentPage=="Store")
                    TweenGarage();
                currentPage = "Garage";
               break;
            case 0:
            // Cases 0 and 1 play the click sound; case -1 does not.
            OnClick();
                onButtonRight.SetActive(false);
                onButtonLeft.SetActive(false);
                onButtonMiddle.SetActive(true);
                 dealObj.SetActive(true);
                coinObj.SetActive(false);
                garageObj.SetActive(false);
                nextVehicle.SetActive(false);
                backVehicle.SetActive(false);

                break;
            case 1:
                OnClick();
                onButtonRight.SetActive(true);
                onButtonLeft.SetActive(false);
                onButtonMiddle.SetActive(false);
                coinObj.SetActive(true);
                garageObj.SetActive(false);
                dealObj.SetActive(false);
                nextVehicle.SetActive(false);
                backVehicle.SetActive(false);

                break;
        
        }
    }

    /// <summary>
    /// The title leaves to x 780 and the bottom panel to y -200. On a first visit, currentSet is
    /// lifted from 0 to 1 so CheckCurrentSet shows the first set.
    /// </summary>
    void TweenSelection(){
        StartCoroutine(ShowAd("levelsel", 1.45f, 1.65f));
        iTween.MoveTo(nextLevelSel.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(backLevelSel.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(backButtonSel.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(stepDown.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));

        iTween.MoveTo(title.gameObject, iTween.Hash("x", 780, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(bottomPanel.gameObject, iTween.Hash("y",-200, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        if (currentSet == 0)
            currentSet = 1;
        CheckCurrentSet();
    }
    /// <summary>
    /// A full exit back to the menu: the selection panels leave, the title and bottom panel return,
    /// and the visible set slides to x -1000.
    /// </summary>
    void DeTweenSelection(){
        iTween.MoveTo(nextLevelSel.gameObject, iTween.Hash("x", 820, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(backLevelSel.gameObject, iTween.Hash("x", -1448, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(backButtonSel.gameObject, iTween.Hash("y", -200, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(stepDown.gameObject, iTween.Hash("y", -200, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));

        iTween.MoveTo(title.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(bottomPanel.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        if (currentSet == 0)
            currentSet = 1;
        HideCurrentSet();

    }
    /// <summary>
    /// Like DeTweenSelection, but it leaves the title and bottom panel where they are, for the path
    /// into the garage.
    /// </summary>
    void DeTweenOnlySelection(){
        iTween.MoveTo(nextLevelSel.gameObject, iTween.Hash("x", 820, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(backLevelSel.gameObject, iTween.Hash("x", -1448, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(backButtonSel.gameObject, iTween.Hash("y", -200, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
        iTween.MoveTo(stepDown.gameObject, iTween.Hash("y", -200, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));

        if (currentSet == 0)
            currentSet = 1;
        HideCurrentSet();
    }

    /// <summary>
    /// Only the visible set moves, because CheckCurrentSet has already placed the others off to
    /// either side.
    /// </summary>
    void HideCurrentSet(){
        iTween.MoveTo(Levelsets[currentSet].gameObject, iTween.Hash("x", -1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
    }

    /// <summary>
    /// Lays the sets out as a strip, with the current set at x -20, lower sets at -1000 and higher
    /// sets at 1000. For set 3, sets 1 and 2 go left and set 4 goes right. Both arrows are enabled
    /// first, and the cases for 1 and 4 hide the arrow at that end.
    /// </summary>
    void CheckCurrentSet(){
        backLevelSel.SetActive(true);
        nextLevelSel.SetActive(true);
        switch (currentSet) {
            case 0:
                iTween.MoveTo(Levelsets[1].gameObject, iTween.Hash("x", 1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[2].gameObject, iTween.Hash("x", 1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[3].gameObject, iTween.Hash("x", 1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[4].gameObject, iTween.Hash("x", 1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                break;
            case 1:
                backLevelSel.SetActive(false);
                iTween.MoveTo(Levelsets[1].gameObject, iTween.Hash("x", -20, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[2].gameObject, iTween.Hash("x", 1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[3].gameObject, iTween.Hash("x", 1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[4].gameObject, iTween.Hash("x", 1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                break;
            case 2:
                iTween.MoveTo(Levelsets[2].gameObject, iTween.Hash("x", -20, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[1].gameObject, iTween.Hash("x", -1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[3].gameObject, iTween.Hash("x", 1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[4].gameObject, iTween.Hash("x", 1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                break;
            case 3:
                iTween.MoveTo(Levelsets[3].gameObject, iTween.Hash("x", -20, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[1].gameObject, iTween.Hash("x", -1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[2].gameObject, iTween.Hash("x", -1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[4].gameObject, iTween.Hash("x", 1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                break;
            case 4:
                iTween.MoveTo(Levelsets[4].gameObject, iTween.Hash("x", -20, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[1].gameObject, iTween.Hash("x", -1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[2].gameObject, iTween.Hash("x", -1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[3].gameObject, iTween.Hash("x", -1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                nextLevelSel.SetActive(false);
                break;
            case 5:
                iTween.MoveTo(Levelsets[5].gameObject, iTween.Hash("x", -20, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[1].gameObject, iTween.Hash("x", -1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[2].gameObject, iTween.Hash("x", -1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[3].gameObject, iTween.Hash("x", -1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                iTween.MoveTo(Levelsets[3].gameObject, iTween.Hash("x", -1000, "islocal", true, "time", 1, "delay", 0, "easetype", "bounce"));
                break;

        }
    }
    void CheckTap(){
    
    
    }
	// Update is called once per frame
	void Update () {
        // Escape, which Unity also reports for the Android back button, toggles the exit page.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (ExitPage.activeInHierarchy) {
                OnCloseExitPage();
            }
            else {
                ShowExitPage();
            }
        }
	}

    public void OnMoreGame(){
        if (JAdsHandler.instance) {
            JAdsHandler.instance.ShowMoreGame();
        }
    }

    void ShowCBigAd(){
        if (JAdsHandler.instance) {
            JAdsHandler.instance.ShowCBigAds();
        }
    }
    public void OnLeaderBoard(){
        if (JGameServices.instance) {
            JGameServices.instance.showLeaderBoard();
        }
    }
    public void OnAchievements(){
        if (JGameServices.instance) {
            JGameServices.instance.showAchievementsUI();
        }
    }

    /// <summary>
    /// A counter of 0, or of 4 and above, shows the big ad at once. A counter of 1 to 3 starts the
    /// "menu" placement after a random 2 to 2.45 s. The counter is raised on every call, so 0
    /// becomes 1.
    /// </summary>
    void ShowAdvanceAd(){
        if (countSBig == 0 || countSBig >= 4) {
            ShowCBigAd();
        }
        else {
            StartCoroutine(ShowAd("menu", 2f, 2.45f));
        }
        countSBig++;
    }

    IEnumerator ShowAd(string at,float minDelay,float maxDelay){
        // The delay is a random time between minDelay and maxDelay seconds. For example, 1.45 to
        // 1.65 gives about 1.5 s. Then the ad placement named by at shows, if a JAdController
        // exists.
        yield return new WaitForSeconds(UnityEngine.Random.Range(minDelay, maxDelay));
        if (FindObjectOfType<JAdController>()) {
            FindObjectOfType<JAdController>().ShowAd(at);
        }
    }
    void SendDataToGoogle(){
    }

    /// <summary>
    /// Shows the GPlus element and moves it to its default position. Nothing happens without a
    /// JAdController instance.
    /// </summary>
    void ShowGPlus(){
        if (JAdController.instance) {
            JAdController.instance.ShowGPlus();
            JAdController.instance.ChangePositionToDefaultGplus();
        }
    }
    void HideGPlus(){
        if (JAdController.instance) {
            JAdController.instance.HideGPlus();
        }
    }

    void ShowBanner(){
        if (JAdController.instance) {
            JAdController.instance.ShowBanner();
        }
    }

    void HideBanner(){
        if (JAdController.instance) {
            JAdController.instance.HideBanner();
        }
    }
    public void OnNoAds(){
        JInApp.instance.PurchaseItem(1);
    }

    public void OnUnlockVechiclePurchase(){
        JInApp.instance.PurchaseItem(2);
    }
    public void OnCoinsPurchase(){
        JInApp.instance.PurchaseItem(3);
    }
    /// <summary>
    /// Unlocks vehicles 1 to 5 and reruns CheckDetail, so the buy button of the vehicle on screen
    /// hides.
    /// </summary>
    public void CallBackUnlockAllVehiclePurchased(){
        for (int i = 1; i < 6; i++) {
            GameData.UnLockVehicle(i);
        }
        CheckDetail();
        ShowOnSuccUlockVehInAppMsg();
    }
    /// <summary>
    /// Adds 5000 coins, so 300 becomes 5300, then refreshes the label and shows the success panel.
    /// </summary>
    public void CallBackPurchasedCoins(){
        GameData.SetCoins(GameData.GetCoins() + 5000);
        UpdateCurrency();
        ShowOnSuccCoinInAppMsg();
    }

    public void ShowOnSuccCoinInAppMsg(){
        onPurchaseInAppCoinsPanel.SetActive(true);
    }
    public void OnCloseSuccCoinInAppMsg(){
        onPurchaseInAppCoinsPanel.SetActive(false);
    }
    public void ShowOnSuccUlockVehInAppMsg(){
        onPurchaseInAppUlockVehPanel.SetActive(true);
    }
    public void OnCloseSuccUlockVehInAppMsg(){
        onPurchaseInAppUlockVehPanel.SetActive(false);
    }
    /// <summary>
    /// Spawns the ButtonClick prefab from Resources at the main camera's position.
    /// DontDestroyOnLoad keeps the object alive through scene loads, including the one made by the
    /// click in OnParkNow before LoadGame loads the next scene.
    /// </summary>
    void OnClick(){
         GameObject clickSoundObj = Instantiate(Resources.Load("ButtonClick")) as GameObject;
         clickSoundObj.transform.position = Camera.main.transform.position;
         DontDestroyOnLoad(clickSoundObj);
      
    }
}
