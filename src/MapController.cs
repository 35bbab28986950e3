/*
 * Shows a vertical map with only five tile objects that are reused as the player scrolls. Start
 * finds the tile of the current level. createTiles stacks five consecutive tile ids upwards, and
 * controlIndex holds the list slot being watched. Update turns a drag that began on a tile into
 * moveMap calls, which shift every tile and the player markers, clamped at the map's ends. After
 * each move the check methods either shift controlIndex or, once it is the middle slot, move the
 * outermost tile to the other end. mapTilesList stays sorted by tile id, so slot 0 holds the
 * lowest tile.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class MapController : MonoBehaviour {
	//Public
	public Camera _camera;

	/// <summary>
	/// Id of the last tile; moveMap treats ids 1 and mapLenght as the two ends of the map.
	/// </summary>
	public int mapLenght;
	public int curTile;

	//Private
	private List<MapTile> mapTilesList = new List<MapTile> ();

	private int lastTransformedTileId = -1;
	/// <summary>
	/// Lowest and highest ids in the current five-tile window; the check methods use them to stop
	/// reusing tiles past 1 or mapLenght.
	/// </summary>
	private int lastLoadedMinTileId = -1;
	private int lastLoadedMaxTileId = -1;

	private float startYPos;

	private bool canMoveTop = true;
	private bool canMoveDown = true;

	private float _swipeLenght = 10f;

	private bool moveChecked = true;

	/// <summary>
	/// List slot read by the check methods; createTiles sets it to the current tile's slot when it
	/// sets it at all.
	/// </summary>
	private int controlIndex;

	//Instance
	private static MapController _instance;
	public static MapController instance {
		get {
			return _instance;
		}
	}

	private void Awake() {
		// The instance is set in Awake, which runs before any Start, so other components can reach
		// it from their Start.
		_instance = this;
		controlIndex = 0;

	}

	private bool _touched;
	private Vector3 _startTouchPos;
	//Lifecycle methods
	private void Start() {
		curTile = MapData.instance.getTileForLevel (GameDataController.instance.curLevel);
		createTiles ();
	}

	//Private
	private void createTiles() {
		int tileId = curTile;
		// curTile 2 starts at id 1 with controlIndex left at 0 and a start position of its own in
		// getStartPos. From 3 up, the window starts two ids lower with the current tile in slot 2,
		// so curTile 6 gives ids 4 to 8.
		if (curTile == 2) {
			tileId = curTile - 1;
		}
		if (curTile > 2) {
			tileId = curTile - 2;
			controlIndex = 2;
		}
		// Near the end of the map the window holds the last five tiles; for example with
		// mapLenght 10 and curTile 9, ids start at 6 and controlIndex is 3.
		if ((mapLenght - curTile) < 2) {
			tileId = mapLenght - 4;
			controlIndex = 3;
		}
		// At the last tile the ids run from mapLenght - 4 to mapLenght, with the current tile in
		// slot 4.
		if (curTile == mapLenght) {
			tileId = mapLenght - 4;
			controlIndex = 4;
		}
		startYPos = getStartPos ();
		// Each tile is placed above the previous one by its sprite height times its y scale, so
		// ids rise upwards.
		for (int i = 0; i < 5; i++) {
			GameObject mapTilePref = (GameObject)Instantiate(Resources.Load("Prefabs/Map/mapTile"));
			MapTile mapTile = mapTilePref.GetComponent<MapTile> ();
			mapTile.setTileSprite (tileId);
			mapTile.transform.localPosition = new Vector3 (0f, startYPos, -1f);
			mapTilesList.Add (mapTile);
			startYPos += mapTile.getSpriteHeight() * mapTile.gameObject.transform.localScale.y;

			Debug.Log ("scale == " + mapTile.gameObject.transform.localScale.y.ToString());
			tileId ++;
		}
		// Tiles were added in ascending id order, so the two ends of the list give the window's
		// range.
		lastLoadedMinTileId = mapTilesList[0]._tileId;
		lastLoadedMaxTileId = mapTilesList [mapTilesList.Count-1]._tileId;
	}

	private float getStartPos() {
		if (curTile == 1) {
			// With curTile 1 the first tile starts half of Screen.height / 100 below 0; a height
			// of 1920 gives -9.6.
			return 0f - (Screen.height/100f/2);
		} else if (curTile == 2) {
			return -14.4f / 2f;
		} else {
			// One tile (7.2) below the centre for each slot under the current tile's, so the
			// current tile is centred: -14.4 for slot 2.
			return (-14.4f / 2f) * controlIndex;
		}
		
	}

	//Public
	public int getMapLenght () {
		return this.mapLenght;
	}

	//Lifecycle methods
	private void Update() {
		// A press only starts a drag when the raycast hits the sprite transform of one of the
		// tiles.
		if (Input.GetButtonDown ("Fire1")) {
			Ray ray = _camera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit)) {
				foreach (MapTile mapTile in mapTilesList) {
					if (mapTile.tileSprite.transform == hit.transform) {
						_touched = true;
						_startTouchPos = Input.mousePosition;
					}
				}
			}
		}

		if (Input.GetButtonUp ("Fire1")) {
			_touched = false;
		}

		// Each frame's vertical change divided by 60 becomes one move, so 120 pixels moves the
		// tiles 2 units. The start point is then reset, so the next frame measures only new
		// movement.
		if (_touched) {
			if (_startTouchPos.y > Input.mousePosition.y) {
				moveMap ((_startTouchPos.y - Input.mousePosition.y) / 60, true);
				_startTouchPos = Input.mousePosition;
			}
			if (_startTouchPos.y < Input.mousePosition.y) {
				moveMap ((Input.mousePosition.y - _startTouchPos.y) / 60, false);
				_startTouchPos = Input.mousePosition;
			}
		}
	}

	//Private
	private void moveTileToTop() {
		// The lowest tile jumps 7.2 above the highest and takes the next id. Sorting then moves it
		// to the end of the list. The 7.2 spacing is fixed here rather than measured from the
		// sprite.
		mapTilesList [0].transform.localPosition = new Vector3 (0f , mapTilesList [mapTilesList.Count - 1].transform.localPosition.y + 14.4f/2f, -1f);
		mapTilesList [0].setTileSprite (mapTilesList [mapTilesList.Count - 1]._tileId + 1);
		mapTilesList.Sort(delegate(MapTile x, MapTile y) {
			return x._tileId.CompareTo(y._tileId);
		});
		lastLoadedMinTileId = mapTilesList[0]._tileId;
		lastLoadedMaxTileId = mapTilesList [mapTilesList.Count-1]._tileId;
		moveChecked = true;
	}

	private void moveTileToBottom() {
		// Mirror of moveTileToTop: the highest tile jumps 7.2 below the lowest and takes the
		// previous id.
		mapTilesList [mapTilesList.Count - 1].transform.localPosition = new Vector3 (0f , mapTilesList [0].transform.localPosition.y - 14.4f/2f, -1f);
		mapTilesList [mapTilesList.Count -1].setTileSprite (mapTilesList [0]._tileId - 1);
		mapTilesList.Sort(delegate(MapTile x, MapTile y) {
			return x._tileId.CompareTo(y._tileId);
		});

		lastLoadedMinTileId = mapTilesList[0]._tileId;
		lastLoadedMaxTileId = mapTilesList [mapTilesList.Count-1]._tileId;
		moveChecked = true;
	}
		
	void moveMap(float distance, bool down) {

		// When tile 1 is loaded, moving up stops at y -3.2. The distance is cut to land exactly
		// there, so y -4.0 with distance 1.5 becomes 0.8. A tile already at -3.2 makes the call
		// return early.
		if (!down) {
			if (mapTilesList [0]._tileId == 1) {
				if (mapTilesList [0].transform.localPosition.y == -3.2f) {
					return;
				}
			}
			if (mapTilesList [0]._tileId == 1) {
				if (mapTilesList [0].transform.localPosition.y + distance > -3.2f) {
					distance = -3.2f - mapTilesList [0].transform.localPosition.y;
				}
			}
		} else {
			// Mirror at the top end: tile mapLenght may not go below y 3.2, and the distance is
			// cut to land exactly there.
			if (mapTilesList [mapTilesList.Count - 1]._tileId == this.mapLenght) {
				if (mapTilesList [mapTilesList.Count - 1].transform.localPosition.y == 3.2f) {
					return;
				}
			}
			if (mapTilesList [mapTilesList.Count - 1]._tileId == this.mapLenght) {
				if (mapTilesList [mapTilesList.Count - 1].transform.localPosition.y - distance < 3.2f) {
					distance = mapTilesList [mapTilesList.Count - 1].transform.localPosition.y - 3.2f;
				}
			}
		}
		for (int i = 0; i < mapTilesList.Count; i++) {
			MapTile tile = mapTilesList [i];

			TweenParms parms = new TweenParms ();
			if (down) {
				parms.Prop ("localPosition",
					new Vector3 (0f, tile.transform.localPosition.y - distance, -1f));
			} else {
				parms.Prop ("localPosition",
					new Vector3 (0f, tile.transform.localPosition.y + distance, -1f));
			}

			parms.Ease (EaseType.Linear);
			parms.Delay (0f);

			// Only the last tile's tween gets a callback, so the window check runs once per move.
			// A duration of 0 makes each move land at once.
			if (i == mapTilesList.Count - 1 && down) {
				parms.OnComplete (checkMoveTop);
				moveChecked = false;
			}
			if (i == mapTilesList.Count - 1 && !down) {
				parms.OnComplete (checkMoveBottom);
				moveChecked = false;
			}
			HOTween.To (tile.transform, 0f, parms);
		}
		// The markers move with the tiles, once per move.
		UserImageController.instance.scrollImages (distance, down);
	}

	private void checkMoveTop () {
		moveChecked = true;

		// When the watched tile has dropped below -1.2, the middle slot moves the lowest tile to
		// the top unless mapLenght is already loaded. Any other slot moves the watch up one,
		// capped at the last index.
		if (mapTilesList [controlIndex].transform.localPosition.y < - 1.2f) {
			if (controlIndex == 2) {
				if (lastLoadedMaxTileId < mapLenght) {
					moveTileToTop ();
				}
			} else {
				controlIndex++;
				if (controlIndex > mapTilesList.Count -1) {
					controlIndex = mapTilesList.Count -1;
				}
			}
		}
	}

	private void checkMoveBottom() {
		moveChecked = true;

		// Mirror of checkMoveTop: above 1.2 the middle slot moves the highest tile to the bottom
		// unless id 1 is loaded. Any other slot moves the watch down one, floored at 0.
		if (mapTilesList [controlIndex].transform.localPosition.y > 1.2f) {
			if (controlIndex == 2) {
				if (lastLoadedMinTileId > 1) {
					moveTileToBottom ();
				}
			} else {
				controlIndex--;
				if (controlIndex < 0) {
					controlIndex = 0;
				}
			}
		}
	}

	public Vector3 getLevelSelectorPosition(int levelIndex) {
		Vector3 levelSelectorPosition = new Vector3(0f,0f, 0f);
		// Returns the zero vector if no loaded tile has that level; if several tiles match, the
		// last match wins.
		for (int i = 0; i < mapTilesList.Count; i++) {
			if (mapTilesList [i].haveLevelSelectorWithIndex (levelIndex)) {
				levelSelectorPosition = mapTilesList [i].getLevelSelectorPosition (levelIndex);
			}
		}
		return levelSelectorPosition;
	}
}
