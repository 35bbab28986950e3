/*
 * Builds one map tile: sets its art, then makes a level selector from the levelSelector prefab for
 * each level MapData lists for the tile. Each selector's state depends on
 * GameDataController.curLevel: levels below it are shown as passed with stars, the current level
 * is animated, and later levels lose their collider so they can't be tapped. Other map code asks a
 * tile whether it holds a level and where that level's selector is.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One tile of the map with its level selectors: passed levels show their stars, the current one
/// is marked, later ones are locked.
/// </summary>
public class MapTile : MonoBehaviour {

	public tk2dSprite tileSprite;
	public int _tileId;

	private List<LevelSelector> levelSelectors = new List<LevelSelector>();

	public void setTileSprite(int tileId){
		_tileId = tileId;
		tileSprite.SetSprite("tile_" + tileId);

		// Old selectors are destroyed and the list emptied first, so calling this again for
		// another tile leaves only the new tile's levels.
		foreach(LevelSelector selector in levelSelectors){
			Destroy(selector.gameObject);
		}
		levelSelectors.Clear();

		int curLevel = GameDataController.instance.curLevel;
		foreach(LevelSelectorData data in MapData.instance.getLevelsForTile(tileId)){
			GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/Map/levelSelector"));
			// Selectors are named level_N, for example level_12.
			go.name = "level_" + data.levelNumber;
			go.transform.parent = transform;
			// Placed a tenth in front of the tile art at the map file's coordinates.
			go.transform.localPosition = new Vector3(data.xPos, data.yPos, -0.1f);

			LevelSelector selector = go.GetComponent<LevelSelector>();
			selector.setLevelNumber(data.levelNumber);
			selector.setType(data.type);
			// With curLevel 5, levels 1 to 4 show stars, level 5 animates and levels 6 and later
			// are locked.
			if(data.levelNumber < curLevel){
				selector.setActiveSprite();
				selector.showStars();
			}else if(data.levelNumber == curLevel){
				selector.addAnimation();
			}else{
				selector.disableCollider();
			}
			levelSelectors.Add(selector);
		}
	}

	public float getSpriteHeight(){
		return tileSprite.GetBounds().size.y;
	}

	public bool haveLevelSelectorWithIndex(int levelIndex){
		return levelSelectors.Exists(x => x.getLevelNumber() == levelIndex);
	}

	public Vector3 getLevelSelectorPosition(int levelIndex){
		// Call haveLevelSelectorWithIndex first: Find returns null for an absent level, so the
		// position read would fail.
		return levelSelectors.Find(x => x.getLevelNumber() == levelIndex).transform.position;
	}
}
