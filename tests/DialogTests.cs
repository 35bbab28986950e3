/*
 * Drives the map's dialogs and top panel through GameTest's openMap and its scripted commands.
 * After each step it checks labels, sprites, game data and the console output. Each test starts
 * fresh from the main menu, so the data begins at the values these asserts read: five hearts and
 * 100 coins. A wait of about a second follows each click so dialog tweens can finish before find
 * or named look for objects. Both helpers return the last match, so a dialog opened over another
 * is the one they find.
 */
using UnityEngine;
using Xunit;

public class DialogTests : GameTest {
	[Fact]
	public void topPanelFollowsHeartsAndCoins() {
		openMap();
		Panel panel = find<Panel>();
		// With hearts full, the time label reads Full and the add-hearts button stays hidden.
		Assert.Equal("5", panel.heartsCountLabel.text);
		Assert.Equal("Full", panel.heartsTimeLabel.text);
		Assert.Equal("100", panel.coinsCountLabel.text);
		Assert.False(panel.addHeartsButton.gameObject.activeSelf);

		GameDataController.instance.reduceHeart();
		GameDataController.instance.addCoins(25);
		// The panel only picks up the data changes once frames have run, so the asserts follow a
		// wait and not the calls themselves.
		run("wait 1.2");
		Assert.Equal("4", panel.heartsCountLabel.text);
		Assert.Equal("29:58", panel.heartsTimeLabel.text);
		Assert.Equal("125", panel.coinsCountLabel.text);
	}

	[Fact]
	public void heartComesBackAfterItsInterval() {
		openMap();
		GameDataController data = GameDataController.instance;
		// A two-second interval makes restoring observable: after 2.1 s one of the two lost hearts
		// is back, and after 2 s more both are and the timer reads Full again.
		data.heartRestoreInterval = 2;
		data.reduceHeart();
		data.reduceHeart();
		run("wait 2.1");
		Assert.Equal(4, data.getHeartsCount());
		Assert.Equal("4", find<Panel>().heartsCountLabel.text);
		run("wait 2");
		Assert.Equal(5, data.getHeartsCount());
		Assert.Equal("Full", find<Panel>().heartsTimeLabel.text);
	}

	[Fact]
	public void dialogOverAnotherHidesItUntilItCloses() {
		openMap();
		run("click level_1", "wait 1");
		// This is kept as a reference because the dialog is deactivated while covered, and
		// FindObjectsOfType, which named relies on, skips inactive objects.
		GameObject levelDialog = named("levelSelectDialog(Clone)");
		run("click booster_2", "wait 1");
		Assert.False(levelDialog.activeSelf);
		// The covered dialog is shifted to x 10 as well as hidden; closing the booster dialog
		// returns it to x 0 and keeps the modal backdrop.
		near(10, levelDialog.transform.localPosition.x);
		Assert.Equal("booster_2", find<BuyBoosterDialog>().booster.sprite.spriteName);

		run("click closeButton", "wait 1");
		Assert.Null(find<BuyBoosterDialog>());
		Assert.True(levelDialog.activeSelf);
		near(0, levelDialog.transform.localPosition.x);
		Assert.NotNull(named("modal(Clone)"));

		// The second close removes the level dialog and, with no dialog left, the backdrop too.
		run("click closeButton", "wait 1");
		Assert.Null(named("levelSelectDialog(Clone)"));
		Assert.Null(named("modal(Clone)"));
	}

	[Fact]
	public void levelDialogPlayNeedsAHeart() {
		// Five hearts lost before the map opens leave none, so Play shows NoHeartsDialog and the
		// level scene holding GUIController never loads.
		openMap(data => {
			for (int i = 0; i < 5; i++) {
				data.reduceHeart();
			}
		});
		run("click level_1", "wait 1", "click playButton", "wait 1");
		Assert.NotNull(find<NoHeartsDialog>());
		Assert.Null(find<GUIController>());

		// openMap restarts with default data, so the same clicks now reach the level.
		openMap();
		run("click level_1", "wait 1", "click playButton", "wait 1");
		Assert.NotNull(find<GUIController>());
	}

	[Fact]
	public void settingsToggleMusicAndSoundsAndGoBackToTheMainMenu() {
		openMap();
		// Both buttons are toggles that swap their sprite and mute AudioManager's sources; a
		// second click on music unmutes it.
		run("click settingsButton", "wait 1", "click musicOffButton", "click soundsOffButton");
		Assert.Equal("musicOff", spriteOf("musicOffButton"));
		Assert.Equal("volumeOff", spriteOf("soundsOffButton"));
		Assert.True(AudioManager.instance.music.mute);
		Assert.True(AudioManager.instance.starSound.mute);
		run("click musicOffButton");
		Assert.Equal("musicOn", spriteOf("musicOffButton"));
		Assert.False(AudioManager.instance.music.mute);

		GameDataController data = GameDataController.instance;
		// Returning to the main menu must keep the single existing GameDataController, along with
		// its soundsOff setting, rather than create a second one.
		run("click mainMenuButton", "wait 0.1");
		Assert.NotNull(find<MainMenu>());
		Assert.Same(data, GameDataController.instance);
		Assert.Single(Object.FindObjectsOfType<GameDataController>());
		Assert.True(GameDataController.instance.soundsOff);
	}

	[Fact]
	public void buyHeartTakesCoinsOrOpensTheShop() {
		// With one heart lost, the dialog shows the restore countdown; buying refills hearts and
		// costs 50 of the 100 coins.
		openMap(data => data.reduceHeart());
		run("click addHeartsButton", "wait 1");
		Assert.Matches(@"^29:5\d$", text("timeText"));
		run("click buyButton", "wait 1");
		Assert.Equal(5, GameDataController.instance.getHeartsCount());
		Assert.Equal(50, GameDataController.instance.getCoinsCount());
		Assert.Null(find<NoHeartsDialog>());

		// Dropping to 10 coins makes the next purchase unaffordable, so Buy opens ShopDialog and
		// hearts stay at 4.
		GameDataController.instance.reduceCoins(40);
		GameDataController.instance.reduceHeart();
		run("click addHeartsButton", "wait 1", "click buyButton", "wait 1");
		Assert.NotNull(find<ShopDialog>());
		Assert.Equal(4, GameDataController.instance.getHeartsCount());
	}

	[Fact]
	public void heartDialogClosesItselfWhenHeartsAreFull() {
		openMap(data => data.reduceHeart());
		run("click addHeartsButton", "wait 1");
		// The heart is restored from outside the dialog, and the dialog notices the full hearts on
		// its own and closes within the wait.
		GameDataController.instance.addHeart(true);
		run("wait 1.5");
		Assert.Null(find<NoHeartsDialog>());
	}

	[Fact]
	public void shopFirstPackAddsCoinsAndCloses() {
		openMap();
		// The first pack raises coins from 100 to 1100, updates the panel and closes the shop.
		DialogsController.instance.showCoinsShopDialog();
		run("wait 1", "click buyFirtsButton", "wait 1");
		Assert.Equal(1100, GameDataController.instance.getCoinsCount());
		Assert.Equal("1100", find<Panel>().coinsCountLabel.text);
		Assert.Null(find<ShopDialog>());
	}

	[Fact]
	public void rewardCoinsShowsAVideoOrAnInstallAd() {
		openMap();
		run("click addCoinsButton", "wait 1");
		Assert.Equal("Watch video to get 10 coins", text("description"));
		// The reward lands after the video finishes, which is later than 0.5 s but within 1.1 s,
		// and it takes coins from 100 to 110.
		run("click playButton", "wait 0.5");
		Assert.Contains("AdColony video shown: adcolony-zone-google", output.ToString());
		Assert.Equal(100, GameDataController.instance.getCoinsCount());
		run("wait 0.6");
		Assert.Equal(110, GameDataController.instance.getCoinsCount());

		run("click closeButton", "wait 1");
		// Configuring ads with empty values leaves no video, so the dialog offers an install
		// interstitial instead, which still grants 10 coins (110 to 120).
		AdColony.Configure("", "", new string[0]);
		run("click addCoinsButton", "wait 1");
		Assert.Equal("Install", text("buttonText"));
		run("click playButton", "wait 1.1");
		Assert.Contains("Heyzap interstitial shown", output.ToString());
		Assert.Equal(120, GameDataController.instance.getCoinsCount());
	}

	/// <summary>
	/// The index is into the FindObjectsOfType array, the same order the asserts below read the
	/// stars in.
	/// </summary>
	static void tapRateStar(int index) {
		RateStar star = Object.FindObjectsOfType<RateStar>()[index];
		Vector3 point = Commands.screenPoint(star.transform);
		Commands.tap(point.x, point.y);
	}

	[Fact]
	public void rateFillsStarsAndOpensTheStoreForFourOrMore() {
		openMap();
		DialogsController.instance.showRateDialog();
		run("wait 1");
		// Tapping the fourth star fills the stars up to it and leaves the fifth empty; four or
		// more opens the store page and closes the dialog and its backdrop.
		tapRateStar(3);
		RateStar[] stars = Object.FindObjectsOfType<RateStar>();
		Assert.Equal("starLevelCompleted", stars[3].starSprite.spriteName);
		Assert.Equal("stars_empty", stars[4].starSprite.spriteName);
		run("wait 1");
		Assert.Contains("OpenURL market://details?id=com.candy.heroesstory", output.ToString());
		Assert.Null(find<RateDialog>());
		Assert.Null(named("modal(Clone)"));

		// With isAmazon set, three stars open no store link, and only five stars open the Amazon
		// store.
		ProjectSettings.instance.isAmazon = true;
		DialogsController.instance.showRateDialog();
		run("wait 1");
		tapRateStar(2);
		run("wait 1");
		Assert.DoesNotContain("amzn://", output.ToString());
		DialogsController.instance.showRateDialog();
		run("wait 1");
		tapRateStar(4);
		run("wait 1");
		Assert.Contains("OpenURL amzn://apps/android?p=com.candy.heroesstory", output.ToString());
	}
}
