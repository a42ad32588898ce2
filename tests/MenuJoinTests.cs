/*
 * Tests for the Menu scene's unlock, reward, rating, purchase and service buttons. Each test
 * starts the Menu scene, plays named button methods through Run, and then checks the saved
 * GameData, the active objects and their texts, and the console output that the log captures.
 * Shown is true only for an object that GameObject.Find can reach, which means an active one.
 */
using Xunit;

public class MenuJoinJobs : Play
{
	[Fact]
	public void LockedLevelOpensTheUnlockPanelAndAVideoOrAShareUnlocksIt()
	{
		Start(typeof(Menu));
		Run("Menu.OnLevelClick 3");
		// The unlock panel opens, but level 3 stays locked until a video or a share pays for it.
		Assert.True(Shown("unLockPanel") && !GameData.IsLevelUnlock(3));
		Run("Menu.OnVideoForUnlock");
		Assert.True(GameData.IsLevelUnlock(3) && Shown("succUnlockLevelPanelByVideo") && !Shown("unLockPanel"));
		// The commands in one Run call are played in the order they are given, so the share here
		// applies to level 4.
		Run("Menu.OnLevelClick 4", "Menu.OnShareToUnlock");
		Assert.True(GameData.IsLevelUnlock(4) && Shown("succUnlockLevelPanelByShare"));
	}

	[Fact]
	public void VideoAndShareGive200CoinsEach()
	{
		Start(typeof(Menu));
		Run("Menu.OnWatchToGet200");
		Assert.True(Shown("succ200CoinsPanelByVideo"));
		Run("Menu.OnShareToGet200");
		Assert.True(Shown("succ200CoinsPanelByShare"));
		// Coins start at 0, so two rewards of 200 show as 400.
		Assert.Equal("400", Text("coinsTxt"));
	}

	[Fact]
	public void FinishedVideoWithNoRewardChosenChangesNothing()
	{
		Start(typeof(Menu));
		Run("JUnityAds.GiveRewards");
		// A finished video with no reward chosen leaves the coins at their starting 0.
		Assert.Equal(0, GameData.GetCoins());
		Assert.False(Shown("succ200CoinsPanelByVideo") || Shown("succUnlockLevelPanelByVideo"));
	}

	[Fact]
	public void RateOnTheExitPageOpensTheStorePageAndClosesIt()
	{
		Start(typeof(Menu));
		Run("key Escape", "Menu.OnRateToGet200");
		// The stub's Application.OpenURL writes "Application: opening " plus the link to the
		// console, and the log captures that output.
		Assert.Contains("opening market://", log.ToString());
		Assert.False(Shown("ExitPage"));
	}

	[Fact]
	public void PurchasesStayUnpaidUntilATestPaysThenVehiclesUnlockAndCoinsArrive()
	{
		Start(typeof(Menu));
		Run("Menu.OnNoAds", "Menu.OnUnlockVechiclePurchase", "Menu.OnCoinsPurchase");
		Assert.False(GameData.IsVehicleUnlock(5) || Shown("onPurchaseInAppCoinsPanel"));
		Assert.Equal(0, GameData.GetCoins());
		// testPays is static, and the Play constructor sets it back to false before each test.
		GameBillingManagerExample.testPays = true;
		Run("Menu.OnMenuPlay", "wait 1", "Menu.OnUnlockVechiclePurchase", "Menu.OnCoinsPurchase");
		for (int vehicleNo = 1; vehicleNo <= 5; vehicleNo++)
			Assert.True(GameData.IsVehicleUnlock(vehicleNo));
		Assert.True(Shown("vehiclePurchasedSymbol") && Shown("onPurchaseInAppUlockVehPanel") && Shown("onPurchaseInAppCoinsPanel"));
		Assert.Equal("5000", Text("coinsTxt"));
	}

	[Fact]
	public void MoreGamesLeaderboardAchievementsBannerAndAdsReachTheirServices()
	{
		Start(typeof(Menu));
		Run("Menu.OnMoreGame", "Menu.OnLeaderBoard", "Menu.OnAchievements", "Menu.OnMenuPlay", "wait 3", "Menu.OnParkNow");
		foreach (string said in new[] { "more games shown", "leaderboard shown", "achievements shown", "interstitial upgradepage", "banner shown" })
			Assert.Contains(said, log.ToString());
	}
}
