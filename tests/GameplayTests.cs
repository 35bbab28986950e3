/*
 * Plays levels through openLevel and drives the level's controllers directly. It checks the upper
 * panel, the progress bar, the goal icons and the dialogs that end a level. Most tests wait about
 * 3 s after opening so the goal announcement ends and the panels have slid in before anything
 * changes. Tests that need a won level use addPreviewCollectedCount, which the asserts show
 * records stars, advances curLevel and opens LevelCompletedDialog.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest {
	/// <summary>
	/// Searching under the upper panel picks its goal counter, not the copies shown in dialogs.
	/// </summary>
	static ElementToGoal goalIcon() {
		return UpperPanelController.instance.GetComponentInChildren<ElementToGoal>();
	}

	[Fact]
	public void startAnnouncesTheGoalsThenSlidesThePanelsIn() {
		// Level 3 announces two goals, 11 of type 4 and 9 of type 5, while the upper panel starts
		// 3 units up and slides to 0.
		openLevel(3);
		GoalElement[] announced = Object.FindObjectsOfType<GoalElement>();
		Assert.Equal(new[] { "type_4", "type_5" }, announced.Select(g => g.elementSprite.spriteName));
		Assert.Equal(new[] { "11", "9" }, announced.Select(g => g.countLabel.text));
		GUIController gui = GUIController.instance;
		near(3, gui.upperPanel.transform.localPosition.y);
		run("wait 2.5");
		near(0, gui.upperPanel.transform.localPosition.y);
		near(0, gui.bottomPanel.transform.localPosition.y);
		Assert.Equal(new[] { "type_4", "type_5" }, Object.FindObjectsOfType<ElementToGoal>().Select(e => e.sprite.spriteName));
		Assert.Equal("23", UpperPanelController.instance.movesCountLabel.text);
		// Thresholds 20, 30 and 40 along a bar 5 wide that spans 48.
		ProgressStar[] stars = Object.FindObjectsOfType<ProgressStar>();
		near(20 * 5 / 48f, stars[0].transform.localPosition.x);
		near(30 * 5 / 48f, stars[1].transform.localPosition.x);
		near(40 * 5 / 48f, stars[2].transform.localPosition.x);
	}

	[Fact]
	public void collectedElementsCountDownFillTheBarAndLightStars() {
		openLevel(1);
		run("wait 3");
		UpperPanelController panel = UpperPanelController.instance;
		// Five of element 1 drops the goal counter from 11 to 6. Each element scores 70000 / 11
		// with integer division, so 6363 × 5 = 31815, which is still short of the first star.
		panel.addCollectedElementFor(1, 5);
		run("wait 0.5");
		Assert.Equal("6", goalIcon().countLabel.text);
		near(5 / 37.2f, ProgressBar.instance.progressSprite.transform.localScale.x);
		Assert.Equal(70000 / 11 * 5, panel.score);
		ProgressStar[] stars = Object.FindObjectsOfType<ProgressStar>();
		Assert.False(stars[0].fullStar.gameObject.activeSelf);

		// Another 17 overshoots the remaining 6, so the counter stops at 0. The second star lights
		// with its pop-in done at scale 1, and the star sound plays.
		panel.addCollectedElementFor(1, 17);
		run("wait 1");
		Assert.Equal("0", goalIcon().countLabel.text);
		Assert.True(stars[1].fullStar.gameObject.activeSelf);
		near(1, stars[1].fullStar.transform.localScale.x);
		Assert.False(stars[2].fullStar.gameObject.activeSelf);
		Assert.True(AudioManager.instance.starSound.isPlaying);
	}

	[Fact]
	public void meetingEveryGoalFinishesTheLevel() {
		openLevel(3);
		run("wait 3");
		UpperPanelController panel = UpperPanelController.instance;
		// Overshooting the first goal with 25 does not end the level; meeting the second with 9
		// does, giving two stars and unlocking level 4.
		panel.addPreviewCollectedCount(4, 25);
		Assert.Null(find<LevelCompletedDialog>());
		panel.addPreviewCollectedCount(5, 9);
		Assert.Equal(2, panel.previewStarsCount);
		Assert.Equal(2, GameDataController.instance.getStarsCountForLevel(3));
		Assert.Equal(4, GameDataController.instance.curLevel);
		Assert.True(GameDataController.instance.newLevelUnlocked);
		Assert.NotNull(find<LevelCompletedDialog>());
	}

	[Fact]
	public void replayedLevelKeepsItsBestStarsAndUnlocksNothing() {
		// Level 1 already holds two stars and curLevel is 4, so winning it again keeps the record,
		// leaves curLevel alone and sets no unlock.
		openMap(data => {
			data.curLevel = 4;
			data.setStarsCountForLevel(1, 2);
		});
		run("click level_1", "click playButton", "wait 3");
		UpperPanelController.instance.addPreviewCollectedCount(1, 11);
		Assert.Equal(2, GameDataController.instance.getStarsCountForLevel(1));
		Assert.Equal(4, GameDataController.instance.curLevel);
		Assert.False(GameDataController.instance.newLevelUnlocked);
		// Next reads the level after the replayed one (level 2: 22 moves).
		run("click nextLevelButton", "wait 0.1");
		Assert.Equal(2, GameDataController.instance.selectedLevel);
		Assert.Equal(22, LevelData.instance.movesCount);
	}

	[Fact]
	public void boosterPanelAndBoardMoveIn() {
		openLevel(1);
		run("wait 3");
		GUIController gui = GUIController.instance;
		// The bottom panel drops to -5 while the booster panel rises to -0.6; hiding the boosters
		// swaps the two back.
		gui.showBoostersPanel();
		gui.moveMatrix();
		run("wait 1");
		near(-5, gui.bottomPanel.transform.localPosition.y);
		near(-0.6f, gui.boosterPanel.transform.localPosition.y);
		near(1, gui.matrix.transform.localScale.x);
		gui.hideBoostersPanel();
		run("wait 1");
		near(0, gui.bottomPanel.transform.localPosition.y);
		near(-5, gui.boosterPanel.transform.localPosition.y);
	}

	/// <summary>
	/// Sets a known score before meeting level 1's goal with the given count, and the extra step
	/// lets the completed dialog start before the caller asserts.
	/// </summary>
	void finishLevelOne(int collected) {
		openLevel(1);
		run("wait 3");
		UpperPanelController.instance.score = 12345;
		UpperPanelController.instance.addPreviewCollectedCount(1, collected);
		Engine.step();
	}

	[Fact]
	public void levelCompletedPopsTheStarsWonAndShowsAnAd() {
		finishLevelOne(21);
		LevelCompletedDialog dialog = find<LevelCompletedDialog>();
		Assert.Equal("Level 1", dialog.titleLabel.text);
		Assert.Equal("12345", dialog.scoreCountLabel.text);
		// Counting interstitials before the waits isolates the one this dialog shows.
		int ads = Regex.Matches(output.ToString(), "Heyzap interstitial shown").Count;
		// By 0.9 s only the first star has begun to grow; by 2.1 s the second has reached 1.2 and
		// the third is still 0.
		run("wait 0.9");
		Assert.True(dialog.stars[0].transform.localScale.x > 0);
		Assert.Equal(0, dialog.stars[1].transform.localScale.x);
		run("wait 1.2");
		near(1.2f, dialog.stars[1].transform.localScale.x);
		Assert.Equal(0, dialog.stars[2].transform.localScale.x);
		Assert.Equal(ads + 1, Regex.Matches(output.ToString(), "Heyzap interstitial shown").Count);
	}

	[Fact]
	public void levelCompletedButtonsLeadToTheMapOrReplay() {
		// Each button gets a fresh finish because each one leaves the dialog: Next goes to the map
		// with level 2 selected, Close goes to the map, and Replay starts the level again.
		finishLevelOne(11);
		run("click nextLevelButton", "wait 0.1");
		Assert.NotNull(find<MapController>());
		Assert.Equal(2, GameDataController.instance.selectedLevel);

		finishLevelOne(11);
		run("click closeButton", "wait 0.1");
		Assert.NotNull(find<MapController>());

		finishLevelOne(11);
		run("click replayButton", "wait 0.1");
		Assert.NotNull(find<GUIController>());
		Assert.Null(find<LevelCompletedDialog>());
	}

	[Fact]
	public void levelFailedTakesAHeartAndShowsTheUnmetGoals() {
		openLevel(3);
		run("wait 3");
		// 11 meets the element 4 goal but only 4 of the 9 of element 5 are collected, so the
		// failed dialog lists just that goal with 5 left in red, and it takes a heart.
		UpperPanelController.instance.addPreviewCollectedCount(4, 11);
		UpperPanelController.instance.addPreviewCollectedCount(5, 4);
		DialogsController.instance.showLevelFailedLevelDialog();
		run("wait 0.5");
		Assert.Equal(4, GameDataController.instance.getHeartsCount());
		ElementToGoal unmet = find<LevelFailedDialog>().GetComponentInChildren<ElementToGoal>();
		// Matching on the parent leaves out the upper panel's own goal icons.
		Assert.Single(Object.FindObjectsOfType<ElementToGoal>(), e => e.transform.parent == find<LevelFailedDialog>().transform);
		Assert.Equal("type_5", unmet.sprite.spriteName);
		Assert.Equal("5", unmet.countLabel.text);
		Assert.Equal(Color.red, unmet.countLabel.color);

		run("click restartButton", "wait 0.1");
		Assert.NotNull(find<GUIController>());
	}

	[Fact]
	public void levelFailedRestartNeedsAHeartAndExitOpensTheMap() {
		openLevel(1);
		// Four lost hearts plus the one the failed dialog takes leave zero, so Restart shows
		// NoHeartsDialog instead of the level.
		for (int i = 0; i < 4; i++) {
			GameDataController.instance.reduceHeart();
		}
		DialogsController.instance.showLevelFailedLevelDialog();
		run("wait 0.5", "click restartButton", "wait 0.5");
		Assert.Equal(0, GameDataController.instance.getHeartsCount());
		Assert.NotNull(find<NoHeartsDialog>());
		run("click closeButton", "wait 1", "click exitButton", "wait 0.1");
		Assert.NotNull(find<MapController>());
	}

	[Fact]
	public void loseALifeTakesAHeartAndOpensTheMap() {
		openLevel(1);
		// This dialog also takes a heart, 5 to 4, and OK returns to the map.
		DialogsController.instance.showLooseLifeDialog();
		run("wait 0.5", "click okButton", "wait 0.1");
		Assert.Equal(4, GameDataController.instance.getHeartsCount());
		Assert.NotNull(find<MapController>());
	}

	[Fact]
	public void announcersFloatAndGo() {
		openLevel(1);
		// The count announcer shows +5 at the given y, is about half faded at 0.5 s and gone by
		// 1.5 s; the hero-mode announce outlasts 2.5 s and is gone by 4 s.
		DialogsController.instance.showElementCountAnnounce(5, new Vector3(1, 2, 0));
		DialogsController.instance.showHeroModeAnnounce();
		run("wait 0.5");
		tk2dTextMesh label = find<ElementCountAnnouncer>().GetComponent<tk2dTextMesh>();
		Assert.Equal("+5", label.text);
		Assert.InRange(label.color.a, 0.4f, 0.6f);
		near(2, label.transform.localPosition.y);
		Assert.NotNull(find<HeromodeAnnounce>());
		run("wait 1");
		Assert.Null(find<ElementCountAnnouncer>());
		run("wait 1");
		Assert.NotNull(find<HeromodeAnnounce>());
		run("wait 1.5");
		Assert.Null(find<HeromodeAnnounce>());
	}
}
