/*
 * Checks the main menu scene from start: its intro animations, the idle pulse that follows, where
 * the two buttons lead, and the back key.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest {
	[Fact]
	public void introGrowsButtonsSlidesCloudsAndShowsAnAd() {
		start();
		// The interstitial appears between 1.9 s and 4 s. By then the clouds, animals and star
		// have reached the end values the menu keeps in its own arrays.
		run("wait 1.9");
		Assert.DoesNotContain("Heyzap interstitial shown", output.ToString());
		run("wait 2.1");
		Assert.Contains("Heyzap interstitial shown", output.ToString());
		MainMenu menu = find<MainMenu>();
		for (int i = 0; i < 4; i++) {
			near(menu.cloudsFinishxPos[i], menu.clouds[i].transform.localPosition.x);
		}
		for (int i = 0; i < 5; i++) {
			near(menu.animalsFinishScale[i], menu.animals[i].transform.localScale.x);
		}
		Vector3 star = menu.starSprite.transform.localPosition;
		Assert.Contains(menu.starPositions, p => p.x == star.x && p.y == star.y);
		Assert.True(menu.starSprite.transform.localScale.x > 0);
	}

	[Fact]
	public void buttonsPulseAndTitleDriftsOnceTheirIntroEnds() {
		start();
		run("wait 3");
		MainMenu menu = find<MainMenu>();
		// At 3 s the buttons are at 0.85 within their pulse, and by 4.5 s they are back at 1.
		near(0.85f, menu.playButton.transform.localScale.x);
		near(0.85f, menu.settingsButton.transform.localScale.x);
		Assert.InRange(menu.titleSprite.transform.localPosition.y, -2.9f, -2.6f);
		run("wait 1.5");
		near(1, menu.playButton.transform.localScale.x);
	}

	[Fact]
	public void playOpensTheMap() {
		start();
		run("wait 2", "click playButton");
		Assert.NotNull(find<MapController>());
		Assert.Null(find<MainMenu>());
	}

	[Fact]
	public void settingsOpensTheMainMenuSettingsDialog() {
		start();
		run("wait 2", "click settingsButton");
		Assert.NotNull(named("settingsDialogMainMenu(Clone)"));
	}

	[Fact]
	public void backKeyQuits() {
		start();
		// Escape on the main menu sets Engine.quit.
		run("key Escape");
		Assert.True(Engine.quit);
	}
}
