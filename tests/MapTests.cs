/*
 * Opens the map with chosen progress and checks which tiles are loaded and how level selectors
 * look. It also checks where the player marker sits and how drags move the map. tileIds lists
 * loaded MapTile ids in order. markerOver requires the marker to sit 0.8 above a selector in world
 * space.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : GameTest {
	static int[] tileIds() {
		return Object.FindObjectsOfType<MapTile>().Select(t => t._tileId).OrderBy(id => id).ToArray();
	}

	static LevelSelector selector(int level) {
		return named("level_" + level).GetComponent<LevelSelector>();
	}

	static void markerOver(int level) {
		Vector3 selectorPosition = selector(level).transform.position;
		Vector3 marker = named("userImage(Clone)").transform.position;
		near(selectorPosition.x, marker.x);
		near(selectorPosition.y + 0.8f, marker.y);
	}

	[Fact]
	public void opensAroundTheCurrentLevel() {
		// With curLevel 4, tiles 1 to 5 are loaded. Passed levels show their stars or the success
		// sprite, level 4 carries the circle animation and no stars, and level 5's collider is
		// off.
		openMap(data => {
			data.curLevel = 4;
			data.setStarsCountForLevel(1, 2);
		});
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, tileIds());
		Assert.True(selector(1).starsSprite.gameObject.activeSelf);
		Assert.Equal("2_star", selector(1).starsSprite.spriteName);
		Assert.Equal("success_level", selector(3).selectorSprite.spriteName);
		Assert.Equal("level_4", named("circleAnim(Clone)").transform.parent.gameObject.name);
		Assert.False(selector(4).starsSprite.gameObject.activeSelf);
		Assert.False(selector(5).GetComponent<Collider>().enabled);
		Assert.Equal("bossLevel", selector(7).selectorSprite.spriteName);
		markerOver(4);
	}

	[Fact]
	public void markerMovesFromThePreviousLevelToANewlyUnlockedOne() {
		start();
		// This is set after start but before the map opens, so the map sees the unlock: the marker
		// starts over level 3, reaches 4 within 1.5 s, and the flag is cleared.
		GameDataController.instance.curLevel = 4;
		GameDataController.instance.newLevelUnlocked = true;
		run("wait 2", "click playButton", "wait 0.3");
		markerOver(3);
		run("wait 1.5");
		markerOver(4);
		Assert.False(GameDataController.instance.newLevelUnlocked);
	}

	[Fact]
	public void markerStaysOverItsLevelThroughADrag() {
		openMap(data => data.curLevel = 5);
		// The drag arguments are screen coordinates. The first drag moves level 5 below world y 0,
		// and the marker has to follow it both ways.
		run("drag 360 700 300", "wait 0.5");
		Assert.True(selector(5).transform.position.y < 0);
		markerOver(5);
		run("drag 360 300 900", "wait 0.5");
		markerOver(5);
	}

	// Drags to one end of the map and back, from each place the map can open at.
	[Theory]
	[InlineData(1)]
	[InlineData(9)]
	[InlineData(12)]
	[InlineData(14)]
	public void dragReachesEveryTileAndNoneBeyond(int curLevel) {
		// At most seven tiles are loaded at any time. Eight drags each way run past the map's end
		// while the loaded window stays within ids 1 to 7. After the drags ending at 190, tile 7
		// rests at y 3.2; after the others, tile 1 rests at -3.2.
		openMap(data => data.curLevel = curLevel);
		Assert.True(tileIds().Max() <= 7);
		foreach (string drag in new[] { "drag 360 990 190", "drag 360 190 990" }) {
			for (int i = 0; i < 8; i++) {
				run(drag, "wait 0.2");
				Assert.InRange(tileIds().Min(), 1, 3);
				Assert.InRange(tileIds().Max(), 5, 7);
			}
			MapTile[] tiles = Object.FindObjectsOfType<MapTile>();
			if (drag.EndsWith("190")) {
				near(3.2f, tiles.Single(t => t._tileId == 7).transform.localPosition.y);
			} else {
				near(-3.2f, tiles.Single(t => t._tileId == 1).transform.localPosition.y);
			}
		}
	}

	[Fact]
	public void tapOnALevelOpensItsDialog() {
		openMap(data => data.curLevel = 3);
		run("click level_3");
		LevelSelectDialog dialog = find<LevelSelectDialog>();
		Assert.Equal(3, GameDataController.instance.selectedLevel);
		Assert.Equal("Level 3", dialog.title.text);
		Assert.Equal("stars", dialog.starsSprite.spriteName);
		// The dialog shows one RequiredElement per goal, which is two for level 3.
		Assert.Equal(LevelData.instance.getGoalElementsCount(), Object.FindObjectsOfType<RequiredElement>().Length);
		Assert.Equal(2, LevelData.instance.getGoalElementsCount());
	}

	[Fact]
	public void passedLevelDialogShowsItsStars() {
		openMap(data => {
			data.curLevel = 3;
			data.setStarsCountForLevel(2, 3);
		});
		run("click level_2");
		Assert.Equal("stars_3", find<LevelSelectDialog>().starsSprite.spriteName);
	}

	[Fact]
	public void lockedLevelDoesNotOpen() {
		openMap();
		// Tapping at the screen point goes through the same hit test a player uses; with default
		// data level 2 is locked, so no dialog opens.
		Vector3 point = Commands.screenPoint(selector(2).transform);
		Commands.tap(point.x, point.y);
		Assert.Null(find<LevelSelectDialog>());
	}

	[Fact]
	public void winningTheLastLevelLeavesTheMarkerOnIt() {
		openLevel(14);
		run("wait 3");
		// After both goals of level 14 are met and the completed dialog is closed, the marker
		// stays over 14 instead of moving on.
		UpperPanelController.instance.addPreviewCollectedCount(5, 22);
		UpperPanelController.instance.addPreviewCollectedCount(4, 20);
		run("wait 0.1", "click closeButton", "wait 2.5");
		markerOver(14);
	}
}
