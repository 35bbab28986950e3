/*
 * Reads Map/mapData as XML when the object wakes and keeps each tile's levels in file order, with
 * number, type and position parsed from attributes. The map tiles and controller ask it which tile
 * holds a level and what levels a tile has. The newest MapData to wake becomes the shared
 * instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

/// <summary>
/// The map file read into LevelSelectorData, one list per tile; tile ids start at 1.
/// </summary>
public class MapData : MonoBehaviour {

	/// <summary>
	/// Index i holds tile id i + 1.
	/// </summary>
	private List<List<LevelSelectorData>> tiles = new List<List<LevelSelectorData>>();

	private static MapData _instance;
	public static MapData instance{
		get{
			return _instance;
		}
	}

	/// <summary>
	/// Each new MapData replaces the instance and reads the file again.
	/// </summary>
	void Awake () {
		_instance = this;
		readMap();
	}

	private void readMap(){
		TextAsset dataAsset = (TextAsset)Resources.Load("Map/mapData");
		XmlDocument loadedData = new XmlDocument();
		// A null resolver keeps the parser from fetching any external DTD or entity the text
		// names.
		loadedData.XmlResolver = null;
		loadedData.LoadXml(dataAsset.text);

		// Tiles are numbered in the order their tile elements appear, wherever they are nested.
		foreach(XmlNode tile in loadedData.GetElementsByTagName("tile")){
			List<LevelSelectorData> levels = new List<LevelSelectorData>();
			foreach(XmlNode level in tile.ChildNodes){
				LevelSelectorData data = new LevelSelectorData();
				data.levelNumber = int.Parse(level.Attributes["number"].Value);
				data.type = int.Parse(level.Attributes["type"].Value);
				// Invariant culture so "1.5" parses the same on every machine.
				data.xPos = float.Parse(level.Attributes["x"].Value, CultureInfo.InvariantCulture);
				data.yPos = float.Parse(level.Attributes["y"].Value, CultureInfo.InvariantCulture);
				levels.Add(data);
			}
			tiles.Add(levels);
		}
	}

	//плитка с уровнем; уровень за концом карты - последняя плитка
	public int getTileForLevel(int level){
		// Scans tiles in order and returns the 1-based id of the first holding the level; with
		// three tiles, a level on the second returns 2.
		for(int i = 0; i < tiles.Count; i++){
			if(tiles[i].Exists(x => x.levelNumber == level))
				return i + 1;
		}
		// With three tiles, a level on none of them returns 3.
		return tiles.Count;
	}

	public List<LevelSelectorData> getLevelsForTile(int tileId){
		// Ids are 1-based, so id 1 reads index 0.
		return tiles[tileId - 1];
	}
}
