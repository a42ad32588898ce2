/*
 * Rules for GameData defaults and for GameManager's level completion. They cover stars by whole
 * seconds, saved stars and best times that only improve, parking that needs every active spot, and
 * one completion per level.
 */
using Xunit;

public class GameDataRules : Play
{
	[Fact]
	public void FirstValuesOpenLevelOneAndVehicleOne()
	{
		Assert.Equal(0, GameData.GetCoins());
		Assert.Equal(1, GameData.GetLevel());
		Assert.Equal(1, GameData.GetVehicleNo());
		Assert.Equal("", GameData.GetComeFrom());
		Assert.True(GameData.IsLevelUnlock(1) && GameData.IsVehicleUnlock(1));
		Assert.False(GameData.IsLevelUnlock(2) || GameData.IsVehicleUnlock(2));
		Assert.Equal(0, GameData.GetCurrentLevelStar(1) + GameData.GetLevelBest(1));
	}
}

public class GameManagerRules : Play
{
	static void Park(float seconds)
	{
		// Park waits, reports both colliders staying in their spots, and then pulls the park gear.
		Run("wait " + seconds, "stay ParkFront FrontCollider", "stay ParkBack BackCollider", "GearManager.OnParkPadal");
	}

	/// <summary>
	/// The limits are inclusive: 30 seconds still gives 3 stars, 60 gives 2, and 61 drops to 1.
	/// </summary>
	[Theory]
	[InlineData(30, 3)]
	[InlineData(60, 2)]
	[InlineData(61, 1)]
	public void StarsByWholeSeconds(int seconds, int stars)
	{
		Race();
		Park(seconds);
		Assert.Equal(stars, GameData.GetCurrentLevelStar(1));
		Assert.Equal(seconds, GameData.GetLevelBest(1));
	}

	[Fact]
	public void SavedStarsOnlyRiseAndBestKeepsTheFewestSeconds()
	{
		GameData.SetCurrentLevelStar(1, 3);
		GameData.SetLevelBest(1, 10);
		Race();
		Park(61);
		// Parking at 61 seconds would give 1 star and a best of 61, but the saved 3 stars and 10
		// seconds are kept.
		Assert.Equal(3, GameData.GetCurrentLevelStar(1));
		Assert.Equal(10, GameData.GetLevelBest(1));
	}

	[Fact]
	public void ParkingNeedsEveryActiveSpotAndExitTakesOneBack()
	{
		Race();
		Run("stay ParkFront FrontCollider", "GearManager.OnParkPadal");
		Assert.False(Shown("levelCompletePanel"));
		// The exit takes the front collider back out, so only the back spot is held and parking
		// fails.
		Run("GearManager.OnDrive", "stay ParkBack BackCollider", "exit ParkFront FrontCollider", "GearManager.OnParkPadal");
		Assert.False(Shown("levelCompletePanel"));
		Run("GearManager.OnDrive", "stay ParkFront FrontCollider", "GearManager.OnParkPadal");
		Assert.True(Shown("levelCompletePanel"));
		Assert.True(GameData.IsLevelUnlock(2));
	}

	[Fact]
	public void ParkGearTwiceCompletesOnceAndACrashAfterChangesNothing()
	{
		Race();
		Park(1);
		// Hiding the panel and calling OnParkGear directly means a second completion would show
		// the panel again.
		GameManager.instance.levelCompletePanel.SetActive(false);
		GameManager.instance.OnParkGear();
		Run("collide Vehicle1(Clone) Obstacle");
		Assert.False(Shown("levelCompletePanel") || Shown("levelFailedPanel"));
	}
}
