/*
 * Registers a builder for each of the four scenes under the name the scripts load it by. Each
 * builder makes the scene's root objects with the Build helpers and fills the scripts' fields as a
 * scene file would. The main menu also makes the objects that stay across scene loads, such as the
 * game data and the audio manager, and sets their starting values. The other scenes rely on those
 * objects, since MapTile and MatrixController use GameDataController.instance.
 */
using UnityEngine;
using static Build;

// The four scenes, as their scene files would hold them.
public static class Scenes {
	/// <summary>
	/// The names are the keys loadScene and the first program argument must match exactly.
	/// </summary>
	public static void register() {
		Engine.registerScene("MainMenu", mainMenu);
		Engine.registerScene("MapMenu", mapMenu);
		Engine.registerScene("GamePlayScene", gamePlayScene);
		Engine.registerScene("TestScene", testScene);
	}

	/// <summary>
	/// The camera is made first, before any scripts; the heart interval is in seconds, so 30 * 60 =
	/// 1800 s restores one heart every 30 minutes.
	/// </summary>
	private static void mainMenu() {
		camera();
		GameDataController data = obj("GameDataController", null).AddComponent<GameDataController>();
		data.coins = 100;
		data.heartCost = 50;
		data.heartRestoreInterval = 30 * 60;

		AudioManager audio = obj("AudioManager", null).AddComponent<AudioManager>();
		audio.music = obj("music", audio.transform).AddComponent<AudioSource>();
		audio.starSound = obj("starSound", audio.transform).AddComponent<AudioSource>();

		// Added with its default settings, every flag false.
		obj("ProjectSettings", null).AddComponent<ProjectSettings>();
		adsGol();
		obj("DialogsController", null).AddComponent<DialogsController>();
		obj("LevelData", null).AddComponent<LevelData>();

		MainMenu menu = obj("MainMenu", null).AddComponent<MainMenu>();
		Transform t = menu.transform;
		menu.playButton = button("playButton", t, 0, -1, 2.4f, 1.2f);
		menu.settingsButton = button("settingsButton", t, 2.6f, -5.4f, 1, 1);
		// The buttons and title start at scale 0, hidden until grown.
		scaled(menu.playButton.gameObject, 0);
		scaled(menu.settingsButton.gameObject, 0);
		menu.titleSprite = sprite("titleSprite", t, 0, -3, 6, 2.5f);
		scaled(menu.titleSprite.gameObject, 0);

		menu.clouds = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Clouds alternate sides, starting at x -6 or 6, and step down from y 5.4 by 0.8: 5.4,
			// 4.6, 3.8, 3.0.
			menu.clouds[i] = sprite("cloud_" + (i + 1), t, i % 2 == 0 ? -6 : 6, 5.4f - i * 0.8f, 2.5f, 1.2f).gameObject;
		}
		// One finish x per cloud, in the same order as the clouds array.
		menu.cloudsFinishxPos = new float[] { -2, 2, -1.2f, 1.5f };

		menu.animals = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Five animals 1.4 apart, x from -2.8 to 2.8, each starting at scale 0; the finish
			// scales below pair with them by index.
			menu.animals[i] = scaled(sprite("animal_" + (i + 1), t, -2.8f + i * 1.4f, -4.2f, 1.4f, 1.4f).gameObject, 0);
		}
		menu.animalsFinishScale = new float[] { 1, 0.9f, 1.1f, 0.9f, 1 };

		menu.starSprite = sprite("starSprite", t, 0, 0, 0.6f, 0.6f);
		scaled(menu.starSprite.gameObject, 0);
		menu.starPositions = new Vector2[] { new Vector2(-2.2f, 4.6f), new Vector2(2.4f, 3.8f), new Vector2(-1, 1.6f), new Vector2(1.8f, -2.2f) };
		menu.bee = sprite("bee", t, -2.5f, 2.5f, 0.6f, 0.6f).gameObject;
	}

	/// <summary>
	/// Shared by the main menu and test scene; every ID field gets a fixed text value.
	/// </summary>
	private static void adsGol() {
		AdsGol ads = obj("AdsGol", null).AddComponent<AdsGol>();
		ads.adColonyIdGoogle = "adcolony-app-google";
		ads.adColonyZoneGoogle = "adcolony-zone-google";
		ads.adMobIdGoogle = "admob-interstitial-google";
		ads.flurryIdGoogle = "flurry-google";
		ads.adColonyIdAmazon = "adcolony-app-amazon";
		ads.adColonyZoneAmazon = "adcolony-zone-amazon";
		ads.adMobIdAmazon = "admob-interstitial-amazon";
		ads.fluryyIdAmazon = "flurry-amazon";
	}

	private static void mapMenu() {
		Camera camera = Build.camera();
		obj("MapData", null).AddComponent<MapData>();
		MapController map = obj("MapController", null).AddComponent<MapController>();
		// The map controller is handed the camera made just above; mapLenght is 7.
		map._camera = camera;
		map.mapLenght = 7;
		obj("UserImageController", null).AddComponent<UserImageController>();

		// The panel is at z -5, in front of the map and behind dialogs at -7.
		Panel panel = obj("Panel", null, 0, 0.65f, -5).AddComponent<Panel>();
		Transform t = panel.transform;
		panel.heartsCountLabel = label("heartsCountLabel", t, -3, 7.6f);
		panel.heartsTimeLabel = label("heartsTimeLabel", t, -3, 7.2f);
		panel.addHeartsButton = button("addHeartsButton", t, -2, 7.5f, 0.7f, 0.7f);
		panel.coinsCountLabel = label("coinsCountLabel", t, 0.4f, 7.5f);
		panel.addCoinsButton = button("addCoinsButton", t, 1.4f, 7.5f, 0.7f, 0.7f);
		panel.settingsButton = button("settingsButton", t, 2.9f, 7.5f, 0.7f, 0.7f);
	}

	private static void gamePlayScene() {
		camera();
		GUIController gui = obj("GUIController", null).AddComponent<GUIController>();
		Transform t = gui.transform;
		// The board is at half scale under the GUI controller.
		gui.matrix = scaled(obj("matrix", t, 0, -0.5f, -0.5f), 0.5f);
		gui.matrix.AddComponent<MatrixController>();

		// Top and bottom anchors sit at y 5.6 and -5.6, and the panels hang from them.
		Transform top = obj("topAnchor", t, 0, 5.6f, -1).transform;
		gui.upperPanel = obj("upperPanel", top, 0, 3, -0.01f);
		UpperPanelController upper = gui.upperPanel.AddComponent<UpperPanelController>();
		upper.movesCountLabel = label("movesCountLabel", gui.upperPanel.transform, 2.6f, 0);

		Transform bottom = obj("bottomAnchor", t, 0, -5.6f, -1).transform;
		gui.bottomPanel = obj("bottomPanel", bottom, 0, -5, -0.01f);
		// The bottom and booster panels start at the same place.
		gui.boosterPanel = obj("boosterPanel", bottom, 0, -5, -0.01f);

		ProgressBar bar = obj("ProgressBar", null, -2.5f, 4.4f, -1.1f).AddComponent<ProgressBar>();
		bar.progressPanel = sprite("progressPanel", bar.transform, 2.5f, 0, 5, 0.3f);
		bar.progressSprite = sprite("progressSprite", bar.transform, 0, 0, 5, 0.3f);
		// The fill starts with x scale 0, an empty bar that grows as the scale rises.
		bar.progressSprite.transform.localScale = new Vector3(0, 1, 1);
	}

	/// <summary>
	/// Only a camera, the ads object and the test script.
	/// </summary>
	private static void testScene() {
		camera();
		adsGol();
		obj("TestScene", null).AddComponent<TestScene>();
	}
}
