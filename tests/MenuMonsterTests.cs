/*
 * Tests for the MenuMonster scene, run through the same Play harness. They check that sound
 * settings are saved, that pages move by tapping and Escape, that vehicles and levels unlock by
 * sign-in, coins or video, that timed video rewards arrive, and that the Facebook return pays.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuMonsterJobs : Play
{
	/// <summary>
	/// This throws if the object is inactive, because Find then returns null, or if the object has
	/// no Image or its sprite is unset.
	/// </summary>
	static string Sprite(string name) => GameObject.Find(name).GetComponent<Image>().sprite.name;

	[Fact]
	public void MusicSwitchIsSavedAndTheBackgroundMusicFollows()
	{
		Start(typeof(MenuMonster));
		Run("MusicOnOff.SwitchMusic");
		// The switch saves its state in PlayerPrefs, which starts empty for each test.
		Assert.Equal("Off", PlayerPrefs.GetString("Music"));
		Assert.Equal("OffTexture", Sprite("MusicOnOff"));
		Assert.False(MenuMonster.instance.bgMusic.enabled);
	}

	[Fact]
	public void SoundSwitchIsSavedAndTheClickSoundFollows()
	{
		Start(typeof(MenuMonster));
		Run("SoundOnOff.SwitchSound", "wait 1", "MenuMonster.OnTapToPlay");
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.Equal("OffTexture", Sprite("SoundOnOff"));
		Assert.False(Shown("tapToPlay"));
		// Count looks only at active transforms, and Instantiate adds "(Clone)" to the name. With
		// sound off, no click sound is created; once sound is switched back on, exactly one click
		// sound is created.
		Assert.Equal(0, Count("ButtonClick(Clone)"));
		Run("SoundOnOff.SwitchSound", "wait 0.3", "MenuMonster.OnBack");
		Assert.Equal(1, Count("ButtonClick(Clone)"));
	}

	[Fact]
	public void PagesChangeByTapAndEscape()
	{
		Start(typeof(MenuMonster));
		Run("wait 1");
		Assert.True(Shown("tapToPlay"));
		Run("MenuMonster.OnTapToPlay", "wait 1.2");
		// Place is the local position, and a y of 0 means the panel has finished sliding in.
		Assert.Equal(0f, Place("bottomPanel_LS").y);
		Run("MenuMonster.OnPlus", "wait 0.5");
		Assert.True(Shown("fade_Store"));
		Run("key Escape", "wait 1");
		Assert.False(Shown("fade_Store"));
		Run("key Escape", "wait 1.2");
		Assert.Equal(0f, Place("bottomPanel_Menu").y);
		Run("MenuMonster.OnSettingsOpen", "wait 0.5");
		Assert.True(Shown("fade_Settings"));
		Run("key Escape", "wait 1.2", "key Escape");
		Assert.False(Shown("fade_Settings"));
		Assert.True(Shown("exitPage"));
		Run("wait 0.3", "key Escape");
		Assert.False(Shown("exitPage"));
		Run("MenuMonster.ExitGame");
		// The stub's Application.Quit sets this flag instead of closing the program.
		Assert.True(Host.quitCalled);
	}

	[Fact]
	public void SettingsSignInButtonSignsInAndOut()
	{
		Start(typeof(MenuMonster));
		Run("wait 0.3", "MenuMonster.OnSettingsOpen", "wait 0.5", "MenuMonster.OnSignInAtSettings");
		Assert.Equal("sprite_signOutGoogle", Sprite("image_signInGoogle"));
		Assert.True(GameData.IsVehicleUnlock(2));
		Run("MenuMonster.OnSignInAtSettings", "key Escape", "wait 0.5", "MenuMonster.OnSettingsOpen", "wait 0.5");
		Assert.Equal("sprite_signInGoogle", Sprite("image_signInGoogle"));
	}

	[Fact]
	public void VehiclesUnlockBySignInOrCoinsAndASecondSignInChangesNothing()
	{
		// The coins are set before Start so the menu reads 4000 when it opens.
		GameData.SetCoins(4000);
		Start(typeof(MenuMonster));
		Run("wait 0.3", "MenuMonster.OnLevelSelection 1", "wait 0.3");
		Assert.True(Shown("playButton_PS") && !Shown("prePlayerButton"));
		Run("MenuMonster.OnNextPlayer");
		Assert.Equal("2000", Text("priceText"));
		Assert.True(Shown("signInWithGoogle") && !Shown("buyButton_PS"));
		Run("MenuMonster.OnSignToGoogleUnlock");
		Assert.True(Shown("playButton_PS") && GameData.IsVehicleUnlock(2));
		// Setting "Out" by hand makes the check below meaningful: Trigger reads the last trigger
		// set, so if it is still "Out", the second sign-in sent no new "In".
		GameObject.Find("page_SuccessfullyUnlockPlayer").GetComponent<Animator>().SetTrigger("Out");
		Run("MenuMonster.OnSignToGoogleUnlock");
		Assert.Equal("Out", Trigger("page_SuccessfullyUnlockPlayer"));
		Run("wait 0.3", "MenuMonster.OnNextPlayer", "MenuMonster.OnSignInFBToUnlock");
		Assert.True(GameData.IsVehicleUnlock(3));
		Run("wait 0.3", "MenuMonster.OnNextPlayer", "MenuMonster.OnPurchase");
		Assert.True(GameData.IsVehicleUnlock(4) && Shown("playButton_PS"));
		// The 4000 seeded coins are down to 0 after this purchase.
		Assert.Equal("0", Text("cashText"));
		Run("wait 0.3", "MenuMonster.OnNextPlayer", "MenuMonster.OnPurchase");
		// At the last vehicle, the next button is hidden. With 0 coins the purchase fails, and the
		// insufficient-coins page slides in.
		Assert.False(Shown("nextPlayerButton") || GameData.IsVehicleUnlock(5));
		Assert.Equal("In", Trigger("page_Insufficient"));
	}

	[Fact]
	public void LockedLevelOpensTheLockPageAndAVideoUnlocksIt()
	{
		Start(typeof(MenuMonster));
		Run("MenuMonster.OnLevelSelection 3");
		Assert.Equal("In", Trigger("page_levelisLock"));
		Run("MenuMonster.OnYesToUnlock");
		Assert.True(GameData.IsLevelUnlock(3));
		Assert.Equal("In", Trigger("page_successfullyUnlockLevel"));
		Assert.True(GameObject.Find("Level3").GetComponent<LevelButtons>().playObj.activeSelf);
	}

	[Fact]
	public void VideosPay100ThenThe1000OnTheFourthAndThe2000OnTheSixth()
	{
		Start(typeof(MenuMonster));
		Run("MenuMonster.OnWatchToGetCoins");
		Assert.Equal("100", Text("cashText"));
		// The 1000 reward has not arrived after 2.5 seconds but has after 3.5, so it comes between
		// those times: 100 + 1000 = 1100.
		Run("MenuMonster.On1000Coins", "wait 2.5");
		Assert.Equal(100, GameData.GetCoins());
		Run("wait 1");
		Assert.Equal(1100, GameData.GetCoins());
		Run("MenuMonster.On2000Coins", "wait 4.5");
		// The 2000 reward lands between 4.5 and 5.5 seconds: 1100 + 2000 = 3100.
		Assert.Equal(1100, GameData.GetCoins());
		Run("wait 1");
		Assert.Equal(3100, GameData.GetCoins());
	}

	[Fact]
	public void SkippedVideoPaysNothing()
	{
		Start(typeof(MenuMonster));
		// This static flag is set after Start, so only the video played next counts as skipped.
		Advertisement.skipped = true;
		Run("MenuMonster.OnWatchToGetCoins");
		Assert.Equal(0, GameData.GetCoins());
	}

	[Fact]
	public void FacebookLikePaysOnlyOnAReturnAfterSixSeconds()
	{
		Start(typeof(MenuMonster));
		// A return after only 2 seconds pays nothing.
		Run("MenuMonster.OnFacebookLike", "wait 2", "focus true");
		Assert.Equal(0, GameData.GetCoins());
		// About 7 seconds have now passed. Two returns pay 2000 once, not 4000.
		Run("wait 5", "focus true", "focus true");
		Assert.Equal(2000, GameData.GetCoins());
	}

	[Fact]
	public void PlayLoadsTheChosenLevelWithTheChosenVehicle()
	{
		GameData.UnlockLevel(2);
		GameData.UnLockVehicle(2);
		Start(typeof(MenuMonster));
		Run("wait 0.3", "MenuMonster.OnLevelSelection 2", "wait 0.3", "MenuMonster.OnNextPlayer", "MenuMonster.OnPlayAt_PS", "wait 0.5");
		// instance passes as a bool through the stub's implicit operator, which is true only when
		// the object is not null and not destroyed.
		Assert.True(GameManager.instance && Shown("Level2") && !Shown("Level1") && Shown("Vehicle2(Clone)"));
	}

	[Fact]
	public void ShareRateMoreGamesLeaderboardAndAchievementsReachTheirServices()
	{
		Start(typeof(MenuMonster));
		Run("MenuMonster.OnShare", "MenuMonster.OnRateNormal", "MenuMonster.OnMoreGame", "MenuMonster.OnLeaderBoard", "MenuMonster.OnAchievements");
		foreach (string said in new[] { "Facebook: posted", "opening market://", "more games shown", "leaderboard shown", "achievements shown" })
			Assert.Contains(said, log.ToString());
	}
}
