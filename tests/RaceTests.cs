/*
 * Tests for the InGame race scene: the intro camera, the gear lever, parking, crashes, the hammer
 * wreck, the race's video reward, Home, and the stubbed purchase and ad services. Most tests call
 * Race, which starts the level through PathCamera.StartGame. They then drive the vehicle and send
 * trigger and collision commands, checking the vehicle's local z and the panels shown.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RaceJobs : Play
{
	[Fact]
	public void StartGameStartsTheLevelAndRemovesTheIntroCamera()
	{
		Start(typeof(Menu), "InGame");
		Run("wait 1");
		// Before StartGame, the vehicle has not moved from z = 0.
		Assert.Equal(0f, Z("Vehicle1(Clone)"));
		Run("PathCamera.StartGame", "wait 1");
		Assert.False(Shown("PathCamera"));
		Assert.True(Z("Vehicle1(Clone)") > 0f);
	}

	[Fact]
	public void GearLeverDrivesBacksAndStands()
	{
		Race();
		Run("GearManager.OnReverse", "wait 1");
		Assert.Equal(100f, Place("gearObj").y);
		Assert.True(Shown("reviewCam") && !Shown("driveCam"));
		float z = Z("Vehicle1(Clone)");
		Run("wait 1");
		Assert.True(Z("Vehicle1(Clone)") < z);
		Run("GearManager.OnDrive", "wait 1");
		Assert.Equal(0f, Place("gearObj").y);
		Assert.True(Shown("driveCam") && !Shown("reviewCam"));
		z = Z("Vehicle1(Clone)");
		Run("wait 1");
		Assert.True(Z("Vehicle1(Clone)") > z);
		Run("GearManager.OnParkPadal", "wait 1");
		z = Z("Vehicle1(Clone)");
		Run("wait 1");
		Assert.Equal(-100f, Place("gearObj").y);
		// A parked vehicle must not move at all, so exact equality is checked.
		Assert.Equal(z, Z("Vehicle1(Clone)"));
	}

	[Fact]
	public void ParkingFromReverseCompletesTheLevel()
	{
		Race();
		// The two stay commands place both of the vehicle's colliders inside their park spots.
		Run("GearManager.OnReverse", "wait 1", "stay ParkFront FrontCollider", "stay ParkBack BackCollider", "GearManager.OnParkPadal", "wait 1");
		Assert.True(Shown("levelCompletePanel"));
		Assert.Equal(3, GameData.GetCurrentLevelStar(1));
		// The level best stores whole seconds, and here the vehicle parks after about 1 second.
		Assert.Equal(1, GameData.GetLevelBest(1));
		Assert.True(GameData.IsLevelUnlock(2));
	}

	[Fact]
	public void OnlyAnObstacleFailsTheLevelAndTheVehicleStops()
	{
		Race();
		// Touching a park spot is not a crash.
		Run("collide Vehicle1(Clone) ParkFront");
		Assert.False(Shown("levelFailedPanel"));
		Run("collide Vehicle1(Clone) Obstacle");
		Assert.True(Shown("levelFailedPanel"));
		float z = Z("Vehicle1(Clone)");
		Run("wait 1");
		Assert.Equal(z, Z("Vehicle1(Clone)"));
	}

	[Fact]
	public void HammerLeavesAWreckAndFailsTheLevel()
	{
		GameData.SetVehicleNo(2);
		Race();
		Run("wait 1");
		float z = Z("Vehicle2(Clone)");
		Run("collide Hammer Vehicle2(Clone)");
		Assert.False(Shown("Vehicle2(Clone)"));
		// The precision argument compares the two values rounded to one decimal place, so the
		// wreck appears where the vehicle stood.
		Assert.Equal(z, Z("Wreck2(Clone)"), 1);
		Assert.True(Shown("levelFailedPanel"));
	}

	[Fact]
	public void RewardedVideoGivesTheRaceReward()
	{
		Race();
		Run("JUnityAds.GiveRewards");
		Assert.Equal(250, GameData.GetCoins());
	}

	[Fact]
	public void HomeOpensTheGarageOrTheVehicleSelection()
	{
		Race();
		Run("GameManager.OnHome", "wait 2");
		Assert.Equal(0f, Place("bottomStorePanel").y);
		Assert.Equal("Garage", Trigger("camAnim"));
		Assert.Equal("Menu", GameData.GetComeFrom());
		// A second race in the same test uses MenuMonster, so Home leads to that menu instead.
		Race(typeof(MenuMonster));
		Run("GameManager.OnHome", "wait 1");
		Assert.Equal("In", Trigger("playerFeatrue_PS"));
	}
}

public class ServiceJobs : Play
{
	[Fact]
	public void PurchasesStayUnpaid()
	{
		Start(typeof(Menu));
		Run("JInApp.PurchaseItem 1", "JInApp.PurchaseItem 2", "JInApp.PurchaseItem 3", "JInApp.PurchaseItem 4");
		Assert.Contains("noadspack not paid", log.ToString());
		Assert.Contains("getcoinpackb not paid", log.ToString());
		Assert.Equal(0, GameData.GetCoins());
		Assert.False(GameData.IsVehicleUnlock(2));
	}

	[Fact]
	public void ShowAdsShowsAReadyAdWithoutRewardElseTheLevelAd()
	{
		Start(typeof(Menu));
		Run("JUnityAds.ShowAds");
		Assert.Contains("showing rewardedVideo", log.ToString());
		Assert.Equal(0, GameData.GetCoins());
		// Once no ad is ready, ShowAds falls back to the level interstitial ad after a short wait.
		Advertisement.notReady = true;
		Run("JUnityAds.ShowAds", "wait 0.5");
		Assert.Contains("interstitial levelpas", log.ToString());
	}
}
