/*
 * Tests for the Menu scene's title, settings, garage, store, level selection, level buttons, exit
 * page and loading bar. They seed GameData before Start, play button methods and waits through
 * Run, and read back positions, texts, animator triggers and the captured log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuJobs : Play
{
	/// <summary>
	/// First throws when no LevelButtons with that level number is on an active object.
	/// </summary>
	static LevelButtons Button(int levelNo) => Object.FindObjectsOfType<LevelButtons>().First(b => b.levelNo == levelNo);

	[Fact]
	public void TitleShowsCoinsAndStarsAndSlidesThePanelsIn()
	{
		GameData.SetCoins(50);
		GameData.SetCurrentLevelStar(2, 3);
		GameData.SetCurrentLevelStar(16, 2);
		Start(typeof(Menu));
		Run("wait 4");
		Assert.Equal("50", Text("coinsTxt"));
		// The two seeded levels give 3 + 2 = 5 stars.
		Assert.Equal("5/48", Text("starsTxt"));
		Assert.Equal(0f, Place("title").x);
		Assert.Equal("Menu", Trigger("camAnim"));
		Assert.Contains("big ad shown", log.ToString());
	}

	[Fact]
	public void SettingsOpenAndClose()
	{
		Start(typeof(Menu));
		Run("Menu.OnSetting", "wait 1.1");
		Assert.Equal(0f, Place("SettingObj").x);
		Run("Menu.OnCloseSetting", "wait 1.1");
		// The panel slides back to x = -800, its off-screen place.
		Assert.Equal(-800f, Place("SettingObj").x);
	}

	[Fact]
	public void GarageTurnsTheCameraShowsEachVehicleAndHidesTheArrowsAtTheEnds()
	{
		Start(typeof(Menu));
		Run("Menu.OnMenuPlay", "wait 4");
		Assert.Equal(GameObject.Find("garageCam").transform.localEulerAngles.ToString(), GameObject.Find("camAnim").transform.localEulerAngles.ToString());
		Assert.Equal("1000", Text("priceText"));
		Assert.False(Shown("backVehicle"));
		// Vehicle 1 is shown after OnMenuPlay, and four presses reach vehicle 5. The fifth press
		// is made at the last vehicle, and the checks below show vehicle 5 is still shown.
		Run("Menu.OnNextVehicle", "Menu.OnNextVehicle", "Menu.OnNextVehicle", "Menu.OnNextVehicle", "Menu.OnNextVehicle");
		Assert.Equal("5000", Text("priceText"));
		Assert.Equal("Top Speed: 40mph", Text("topSpeedTxt"));
		Assert.Equal(0.9f, GameObject.Find("speedBar").GetComponent<Image>().fillAmount);
		Assert.True(Shown("cars5") && !Shown("cars4") && !Shown("nextVehicle") && Shown("backVehicle"));
	}

	[Fact]
	public void BuyingAVehicleTakesCoinsAndTooFewOpenTheCoinsTab()
	{
		GameData.SetCoins(2000);
		Start(typeof(Menu));
		Run("Menu.OnMenuPlay", "wait 1", "Menu.OnNextVehicle", "Menu.OnPurchase");
		Assert.True(GameData.IsVehicleUnlock(2) && Shown("vehicleUnlockPanel") && Shown("vehiclePurchasedSymbol"));
		// The 2000 seeded coins pay for vehicle 2 exactly and leave 0, so the next purchase finds
		// too few coins.
		Assert.Equal("0", Text("coinsTxt"));
		Run("Menu.OnNextVehicle", "Menu.OnPurchase");
		Assert.True(Shown("noCoinsPanel") && !GameData.IsVehicleUnlock(3));
		Run("Menu.OnBuyCoins");
		Assert.True(Shown("coinObj") && !Shown("noCoinsPanel"));
	}

	[Fact]
	public void StoreTabsAndBack()
	{
		Start(typeof(Menu));
		Run("Menu.OnStore", "wait 1.6");
		Assert.Equal(0f, Place("bottomStorePanel").y);
		Assert.True(Shown("dealObj") && !Shown("coinObj"));
		Run("Menu.SwitchTap 1");
		Assert.True(Shown("coinObj") && !Shown("dealObj"));
		// Switching back one tab from the deals tab lands on the garage tab.
		Run("Menu.SwitchTap -1");
		Assert.True(Shown("garageObj") && !Shown("coinObj"));
		Assert.Equal("Garage", Trigger("camAnim"));
		Run("Menu.OnGarageBack", "wait 1.1");
		Assert.Equal(-100f, Place("bottomStorePanel").y);
	}

	[Fact]
	public void LevelSetsBrowseBetweenOneAndFour()
	{
		Start(typeof(Menu));
		Run("Menu.OnLevelSelPlay", "wait 1.6");
		// A level set sits at x = -20 when shown and at -1000 when away.
		Assert.Equal(-20f, Place("Levelsets1").x);
		Assert.False(Shown("backLevelSel"));
		// Three presses go from set 1 to set 4. The fourth press is made at the end, and set 4 is
		// still the one shown.
		Run("Menu.OnNextLevelSel", "Menu.OnNextLevelSel", "Menu.OnNextLevelSel", "Menu.OnNextLevelSel", "wait 1.1");
		Assert.Equal(-20f, Place("Levelsets4").x);
		Assert.False(Shown("nextLevelSel"));
		Run("Menu.OnPreLevelSel", "wait 1.1");
		Assert.Equal(-20f, Place("Levelsets3").x);
		Run("Menu.OnLevelSelBack", "wait 1.1");
		Assert.Equal(-1000f, Place("Levelsets3").x);
		Assert.Equal(0f, Place("title").x);
	}

	[Fact]
	public void LevelButtonsShowNameBestStarsAndLock()
	{
		GameData.UnlockLevel(2);
		GameData.SetCurrentLevelStar(2, 2);
		GameData.SetLevelBest(2, 40);
		Start(typeof(Menu));
		LevelButtons two = Button(2);
		Assert.Equal("LEVEL 2", two.levelText.text);
		Assert.Equal("40", two.bestScore.text);
		Assert.True(two.stars[2].activeSelf && !two.stars[0].activeSelf);
		Assert.True(two.playObj.activeSelf && !two.lockObj.activeSelf);
		Assert.True(Button(3).lockObj.activeSelf && !Button(3).playObj.activeSelf);
	}

	[Fact]
	public void EscapeOpensAndTypesTheExitPageThenClosesItAndQuitEnds()
	{
		Start(typeof(Menu));
		Run("key Escape", "wait 3.5");
		Assert.True(Shown("FeedBackUsTxt_Exit"));
		Assert.Equal("What you think about the game?", Text("rateTxt_Exit"));
		Run("key Escape");
		Assert.False(Shown("ExitPage"));
		// Closing the exit page clears the typed rating text.
		Assert.Equal("", Text("rateTxt_Exit"));
		Run("key Escape", "Menu.OnCloseExitPage");
		Assert.False(Shown("ExitPage"));
		Run("Menu.OnQuit");
		Assert.True(Host.quitCalled);
	}

	[Fact]
	public void ParkNowRunsTheLoadingBarAndLoadsTheRace()
	{
		Start(typeof(Menu));
		Run("Menu.OnLevelClick 1", "wait 1", "Menu.OnParkNow", "wait 1");
		Assert.True(Shown("loadPanel"));
		// After one second the bar is part-way: the "%" is trimmed, and the number must lie
		// between 1 and 99.
		Assert.InRange(int.Parse(Text("percentageLoading").TrimEnd('%')), 1, 99);
		Run("wait 1.2");
		Assert.True(GameManager.instance && Shown("Vehicle1(Clone)"));
	}
}
