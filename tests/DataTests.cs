/*
 * Checks level loading and board parts: LevelParser.readLevel fills the LevelData singleton from a
 * level file, while the matrixCell and holder prefabs are spawned and driven directly, with game
 * time stepped to see the holder leave.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DataTests : GameTest {
	[Fact]
	public void readLevelFillsLevelDataFromItsFile() {
		start();
		LevelParser.readLevel(9);
		LevelData data = LevelData.instance;
		Assert.Equal(29, data.movesCount);
		Assert.Equal(new[] { 32, 42, 52 }, new[] { data.oneStarCount, data.twoStarCount, data.threeStarCount });
		Assert.Equal(7, data.matrixWidth);
		Assert.Equal(9, data.matrixHeight);
		Assert.Equal(0, data.dirtyPercents);
		Assert.Equal(new List<int> { 1, 2, 3, 4, 5 }, data.getActiveElementsTypeList());
		Assert.Equal(2, data.getGoalElementsCount());
		Assert.Equal(3, data.getGoalElementType(1));
		Assert.Equal(15, data.getCountToGoal(1));
		Assert.True(data.isCellInactive(6));
		Assert.False(data.isCellInactive(7));
		Assert.Equal(1, data.getCoverType(data.getCoverByIndex(31)));
		Assert.Equal(3, data.getElementOnMatrixType(data.getElementOnMatrix(15)));
		Assert.Equal(-1, data.getElementOnMatrix(16));
		Assert.Equal(1, data.getHolderType(data.getHolderByIndex(46)));

		// In the editor too.
		ProjectSettings.instance.isEditor = true;
		// The editor flag stays set for the rest of this test, and the same LevelData instance is
		// read again after the second load.
		LevelParser.readLevel(8);
		Assert.Equal(40, data.dirtyPercents);
		Assert.Equal(-1, data.getHolderByIndex(46));
	}

	[Fact]
	public void missingLevelFileLogsAnError() {
		start();
		LevelParser.readLevel(1);
		// Level 1 is read before the missing 99, so the zero goal count below is what the failed
		// read leaves behind.
		LevelParser.readLevel(99);
		Assert.Contains("XML load error", output.ToString());
		Assert.Equal(0, LevelData.instance.getGoalElementsCount());
	}

	/// <summary>
	/// Instantiate builds through Engine.build, so Awake and OnEnable have run when it returns; the
	/// single step then runs Start and one Update. The path must be a registered prefab, or the
	/// cast in Instantiate fails.
	/// </summary>
	static T spawn<T>(string path) where T : Component {
		T part = ((GameObject)Object.Instantiate(Resources.Load(path))).GetComponent<T>();
		Engine.step();
		return part;
	}

	[Fact]
	public void boardCellShowsItsIndexStateAndCover() {
		start();
		MatrixCell cell = spawn<MatrixCell>("Prefabs/matrixCell");
		cell.index = 12;
		Assert.Equal("12", cell.testLabel.text);
		Assert.Equal(Color.green, cell.testLabel.color);
		cell.setCover(1);
		Assert.True(cell.coverSprite.gameObject.activeSelf);
		Assert.Equal("cover_1", cell.coverSprite.spriteName);
		cell.isFree = false;
		Assert.Equal(Color.red, cell.testLabel.color);
		// Deactivating the cell hides both sprites, clears its cover to -1 and marks it free
		// again.
		cell.isActive = false;
		Assert.False(cell.backgroundSprite.gameObject.activeSelf);
		Assert.False(cell.coverSprite.gameObject.activeSelf);
		Assert.Equal(-1, cell.coverType);
		Assert.True(cell.isFree);
	}

	[Fact]
	public void holderPlaysBoomAndGoes() {
		start();
		Holder holder = spawn<Holder>("Prefabs/holder");
		holder.setType(1);
		LWF.Movie movie = holder.GetComponent<HolderAnimation>().lwf.rootMovie.attachedMovies[0];
		Assert.Equal("cover_10", movie.name);
		holder.removeHolder();
		Assert.Equal("boom", movie.label);
		Assert.True(movie.playing);
		run("wait 0.9");
		// The holder is still there 0.9 s after removeHolder and gone by 1.1 s, so its removal
		// falls between the two.
		Assert.NotNull(find<Holder>());
		run("wait 0.2");
		Assert.Null(find<Holder>());
	}

	[Fact]
	public void matchKeepsItsElements() {
		start();
		// Built outside any scene or prefab build, so each AddComponent runs Awake and OnEnable at
		// once.
		List<Element> elements = new List<Element> { new GameObject("a").AddComponent<Element>(), new GameObject("b").AddComponent<Element>() };
		MatchesData match = new MatchesData();
		match.addElements(elements);
		Assert.Same(elements, match.getElements());
		Assert.Contains("Count == 2", output.ToString());
	}
}
