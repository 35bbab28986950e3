/*
 * Registers a builder for every prefab path the scripts load, using the Build helpers to make the
 * same object tree a prefab file would hold. Most dialogs go through the dialog helper, which adds
 * the root at the dialog depth, a BaseDialog and a close button before the dialog's own builder
 * runs. The level completed, level failed and lose life dialogs and the modal are built by hand,
 * with no BaseDialog added. Other prefabs are small roots at the origin that the loading script
 * moves into place. Script fields are filled with the children made for them, as a prefab's
 * references would be.
 */
using System;
using UnityEngine;
using static Build;

// Every prefab the scripts load, as its prefab file would hold it. Dialogs stand at
// (0, 0, DialogsController's layerOrder), in front of the modal.
public static class Prefabs {
	/// <summary>
	/// Dialog depth; the modal sits a tenth behind it at -6.9, so dialogs draw in front of the
	/// modal.
	/// </summary>
	const float dialogZ = -7;

	public static void register() {
		// The five booster buttons are 1x1 and 1.2 apart, at x -2.4, -1.2, 0, 1.2 and 2.4 in a row
		// under the stars.
		dialog("levelSelectDialog", t => {
			LevelSelectDialog d = t.gameObject.AddComponent<LevelSelectDialog>();
			d.title = label("title", t, 0, 3.5f);
			d.starsSprite = sprite("starsSprite", t, 0, 2.5f, 3, 1);
			d.playButton = button("playButton", t, 0, -2.5f);
			d.booster_1 = button("booster_1", t, -2.4f, -1.4f, 1, 1);
			d.booster_2 = button("booster_2", t, -1.2f, -1.4f, 1, 1);
			d.booster_3 = button("booster_3", t, 0, -1.4f, 1, 1);
			d.booster_4 = button("booster_4", t, 1.2f, -1.4f, 1, 1);
			d.booster_5 = button("booster_5", t, 2.4f, -1.4f, 1, 1);
		});
		// Both settings names share one builder, so the two dialogs have the same tree and differ
		// only in name and path.
		dialog("settingsDialog", settings);
		dialog("settingsDialogMainMenu", settings);
		dialog("rewardCoins", t => {
			RewardCoins d = t.gameObject.AddComponent<RewardCoins>();
			d.description = label("description", t, 0, 1);
			d.playButton = button("playButton", t, 0, -1.5f);
			// The button text is a child of the play button at its origin, so it moves and scales
			// with the button.
			d.buttonText = label("buttonText", d.playButton.transform);
		});
		dialog("shopDialog", t => {
			ShopDialog d = t.gameObject.AddComponent<ShopDialog>();
			d.buyFirtsButton = button("buyFirtsButton", t, 0, 2);
			d.buySecondButton = button("buySecondButton", t, 0, 1);
			d.buyThirdButton = button("buyThirdButton", t, 0, 0);
			d.buyFourthButton = button("buyFourthButton", t, 0, -1);
			d.buyFifthButton = button("buyFifthButton", t, 0, -2);
		});
		dialog("rateDialog", t => {
			t.gameObject.AddComponent<RateDialog>();
			// The rate dialog is the only one of these dialogs built at 0.8 scale.
			scaled(t.gameObject, 0.8f);
		});
		// Both heart dialogs are built by the same noHearts builder.
		dialog("noHeartsDialog", noHearts);
		dialog("buyHeartDialog", noHearts);
		dialog("buyBoosterDialog", t => {
			BuyBoosterDialog d = t.gameObject.AddComponent<BuyBoosterDialog>();
			// The booster sits a tenth in front of the dialog, with its sprite on the same object;
			// the art is chosen later by setType.
			d.booster = obj("booster", t, 0, 1, -0.1f).AddComponent<Booster>();
			d.booster.sprite = d.booster.gameObject.AddComponent<tk2dSprite>();
		});
		// Only what the dialog helper adds: a BaseDialog and its close button.
		dialog("gameplayMenuDialog", t => { });
		dialog("goalsAnnounce", t => {
			t.gameObject.AddComponent<GoalsAnnounce>();
			// The close button is moved from the corner to the centre and its collider grown to
			// the screen size at 100 pixels per unit, for example 12.8 by 7.2 on a 1280x720
			// screen, so a tap anywhere closes the announcement.
			tk2dUIItem close = t.GetComponent<BaseDialog>().closeButton;
			close.transform.localPosition = new Vector3(0, 0, -0.05f);
			close.GetComponent<Collider>().size = new Vector2(Screen.width / 100f, Screen.height / 100f);
		});

		prefab("Prefabs/Dialogs/levelCompletedDialog", () => {
			// Built by hand at the dialog depth rather than through the dialog helper, so it gets
			// no BaseDialog; its close button goes to the LevelCompletedDialog field instead.
			Transform t = obj("levelCompletedDialog", null, 0, 0, dialogZ).transform;
			LevelCompletedDialog d = t.gameObject.AddComponent<LevelCompletedDialog>();
			d.titleLabel = label("titleLabel", t, 0, 3.5f);
			d.rewardCountLabel = label("rewardCountLabel", t, 0, 0);
			d.scoreCountLabel = label("scoreCountLabel", t, 0, -1);
			d.stars = new tk2dSprite[3];
			for (int i = 0; i < 3; i++) {
				// Stars at x -1.2, 0 and 1.2, the middle one raised to 2 against 1.8 for the
				// others; each starts at scale 0, hidden until grown.
				d.stars[i] = sprite("star_" + (i + 1), t, -1.2f + i * 1.2f, i == 1 ? 2 : 1.8f);
				scaled(d.stars[i].gameObject, 0);
			}
			d.replayButton = button("replayButton", t, -1.5f, -2.5f);
			d.nextLevelButton = button("nextLevelButton", t, 1.5f, -2.5f);
			d.closeButton = button("closeButton", t, 2.8f, 4.5f, 0.6f, 0.6f);
			return t.gameObject;
		});
		// The path and object name are used as they stand, since the loading script asks for this
		// exact path.
		prefab("Prefabs/Dialogs/levelFailedDilaog", () => {
			Transform t = obj("levelFailedDilaog", null, 0, 0, dialogZ).transform;
			LevelFailedDialog d = t.gameObject.AddComponent<LevelFailedDialog>();
			d.restartButton = button("restartButton", t, -1.5f, -2.5f);
			d.exitButton = button("exitButton", t, 1.5f, -2.5f);
			return t.gameObject;
		});
		prefab("Prefabs/Dialogs/looseLifeDialog", () => {
			Transform t = obj("looseLifeDialog", null, 0, 0, dialogZ).transform;
			t.gameObject.AddComponent<LooseLifeDialog>().okButton = button("okButton", t, 0, -2);
			return t.gameObject;
		});
		prefab("Prefabs/Dialogs/modal", () => {
			// A full-screen collider just behind the dialogs, so taps that miss the dialog reach
			// the modal rather than the scene behind it.
			GameObject go = obj("modal", null, 0, 0, dialogZ + 0.1f);
			collider(go, Screen.width / 100f, Screen.height / 100f);
			return go;
		});

		// Made at the root and origin; the loading script places it.
		prefab("Prefabs/Dialogs/goalElement", () => {
			GoalElement e = obj("goalElement", null).AddComponent<GoalElement>();
			e.elementSprite = sprite("elementSprite", e.transform);
			e.countLabel = label("countLabel", e.transform, 0, -0.6f);
			return e.gameObject;
		});
		prefab("Prefabs/Dialogs/requiredElement", () => {
			RequiredElement e = obj("requiredElement", null).AddComponent<RequiredElement>();
			e.sprite = e.gameObject.AddComponent<tk2dSprite>();
			return e.gameObject;
		});
		prefab("Prefabs/Dialogs/rateStar", () => {
			RateStar star = obj("rateStar", null).AddComponent<RateStar>();
			star.starSprite = star.gameObject.AddComponent<tk2dSprite>();
			star.starSprite.SetSprite("stars_empty");
			collider(star.gameObject, 1, 1);
			return star.gameObject;
		});
		prefab("Prefabs/Dialogs/elementCountAnnouncer", () => {
			GameObject go = obj("elementCountAnnouncer", null);
			go.AddComponent<tk2dTextMesh>();
			go.AddComponent<ElementCountAnnouncer>();
			return go;
		});
		prefab("Prefabs/Dialogs/heroModeAnnounce", () => {
			HeromodeAnnounce a = obj("heroModeAnnounce", null, 0, 0, -6).AddComponent<HeromodeAnnounce>();
			// The crown light starts at scale 0, and its 6x6 light sprite is a child, so growing
			// the crown light reveals the light.
			a.crownLight = scaled(obj("crownLight", a.transform), 0);
			a.lightSprite = sprite("lightSprite", a.crownLight.transform, 0, 0, 6, 6);
			a.title = label("title", a.transform, 0, -2);
			// The title text is fixed here rather than set by the script.
			a.title.text = "Hero mode";
			return a.gameObject;
		});

		prefab("Prefabs/elementToGoal", () => {
			ElementToGoal e = obj("elementToGoal", null).AddComponent<ElementToGoal>();
			e.sprite = e.gameObject.AddComponent<tk2dSprite>();
			e.countLabel = label("countLabel", e.transform, 0, -0.5f);
			return e.gameObject;
		});
		prefab("Prefabs/progressStar", () => {
			ProgressStar star = obj("progressStar", null).AddComponent<ProgressStar>();
			star.gameObject.AddComponent<tk2dSprite>().SetSprite("progressStarEmpty");
			star.fullStar = sprite("fullStar", star.transform);
			// The full star is hidden twice, at scale 0 and inactive, and the empty star art on
			// the root shows until it appears.
			scaled(star.fullStar.gameObject, 0).SetActive(false);
			return star.gameObject;
		});
		// A bare sprite at the root, with no script.
		prefab("Prefabs/circleAnim", () => sprite("circleAnim", null).gameObject);

		prefab("Prefabs/Map/mapTile", () => {
			MapTile tile = obj("mapTile", null).AddComponent<MapTile>();
			// The collider sits on the 7.2x7.2 tile art, not on the root, so it covers exactly the
			// tile image.
			tile.tileSprite = sprite("tileSprite", tile.transform, 0, 0, 7.2f, 7.2f);
			collider(tile.tileSprite.gameObject, 7.2f, 7.2f);
			return tile.gameObject;
		});
		prefab("Prefabs/Map/levelSelector", () => {
			GameObject go = obj("levelSelector", null);
			LevelSelector selector = go.AddComponent<LevelSelector>();
			// Sprite, collider and UI item all share the root object, so a tap anywhere on the 1x1
			// selector art reaches its button.
			selector.selectorSprite = go.AddComponent<tk2dSprite>();
			selector.selectorSprite.SetSprite("level");
			collider(go, 1, 1);
			selector.button = go.AddComponent<tk2dUIItem>();
			selector.levelText = label("levelText", go.transform);
			selector.starsSprite = sprite("starsSprite", go.transform, 0, -0.6f, 1, 0.4f);
			// Stars stay hidden until MapTile calls showStars for a passed level.
			selector.starsSprite.gameObject.SetActive(false);
			return go;
		});
		prefab("Prefabs/Map/userImage", () => sprite("userImage", null, 0, 0, 0.8f, 0.8f).gameObject);

		prefab("Prefabs/matrixCell", () => {
			MatrixCell cell = obj("matrixCell", null).AddComponent<MatrixCell>();
			cell.backgroundSprite = sprite("backgroundSprite", cell.transform);
			cell.coverSprite = sprite("coverSprite", cell.transform);
			// The cover starts inactive, so a new cell shows only its background.
			cell.coverSprite.gameObject.SetActive(false);
			cell.testLabel = label("testLabel", cell.transform);
			return cell.gameObject;
		});
		prefab("Prefabs/holder", () => {
			GameObject go = obj("holder", null);
			go.AddComponent<HolderAnimation>();
			go.AddComponent<Holder>();
			return go;
		});
	}

	/// <summary>
	/// Only records the builder under its path with the engine; nothing is built here.
	/// </summary>
	private static void prefab(string path, Func<GameObject> build) {
		Engine.registerPrefab(path, build);
	}

	// A dialog that closes through BaseDialog, with its close button.
	private static void dialog(string name, Action<Transform> build) {
		// BaseDialog and its close button at the top right corner, (2.8, 4.5), are added before
		// the dialog's own builder runs, so a builder can reach them, as the goals announcement
		// does.
		prefab("Prefabs/Dialogs/" + name, () => {
			Transform t = obj(name, null, 0, 0, dialogZ).transform;
			t.gameObject.AddComponent<BaseDialog>().closeButton = button("closeButton", t, 2.8f, 4.5f, 0.6f, 0.6f);
			build(t);
			return t.gameObject;
		});
	}

	private static void settings(Transform t) {
		SettingsDialog d = t.gameObject.AddComponent<SettingsDialog>();
		d.mainMenuButton = button("mainMenuButton", t, 0, -1.5f);
		d.musicOffButton = button("musicOffButton", t, -1, 0.5f, 1, 1);
		// The two toggle buttons start with the on art.
		d.musicOffButton.GetComponent<tk2dSprite>().SetSprite("musicOn");
		d.soundsOffButton = button("soundsOffButton", t, 1, 0.5f, 1, 1);
		d.soundsOffButton.GetComponent<tk2dSprite>().SetSprite("volumeOn");
	}

	private static void noHearts(Transform t) {
		// Time label above the buy button, both centred.
		NoHeartsDialog d = t.gameObject.AddComponent<NoHeartsDialog>();
		d.timeText = label("timeText", t, 0, 0.5f);
		d.buyButton = button("buyButton", t, 0, -1.5f);
	}
}
