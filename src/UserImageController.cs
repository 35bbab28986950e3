/*
 * Places the player's marker on the map above the current level's selector and moves it along as
 * the map scrolls. If a level was just unlocked, the marker starts above the previous level and
 * glides to the new one 0.6 s later, clearing the unlock flag. Positions come from MapController's
 * loaded tiles, so a level is only found if those tiles exist when this Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class UserImageController : MonoBehaviour {
	//Private
	private static UserImageController _instance;
	private List<GameObject> images = new List<GameObject>();

	//Instance
	public static UserImageController instance {
		get {
			return _instance;
		}
	}
	private void Awake () {
		_instance = this;
	}

	//Lifecycle methods
	private void Start() {
		addMyImages ();
	}

	//Private
	private void addMyImages() {
		// images[0] is this marker; moveMyImagesToNextLevel moves that slot.
		GameObject myImage = (GameObject)Instantiate(Resources.Load("Prefabs/Map/userImage"));
		images.Add (myImage);
		Vector3 levelSelectorPosition;

		if (GameDataController.instance.newLevelUnlocked) {
			levelSelectorPosition = MapController.instance.getLevelSelectorPosition(GameDataController.instance.curLevel - 1);
			Invoke ("moveMyImagesToNextLevel", 0.6f);
		} else {
			levelSelectorPosition = MapController.instance.getLevelSelectorPosition (GameDataController.instance.curLevel);
		}

		// The marker sits 0.8 above the selector. Its z starts at 10, while scrolling and the
		// glide set it to -5.
		myImage.transform.localPosition = new Vector3 (levelSelectorPosition.x, levelSelectorPosition.y + 0.8f, 10);
	}

	//Public
	public void scrollImages(float distance, bool down) {
		// A zero-duration tween, as for the tiles, so each move lands in full.
		for (int i = 0; i < images.Count; i++) {
			TweenParms parms = new TweenParms ();
			if (down) {
				parms.Prop ("localPosition",
			           new Vector3 (images [i].transform.localPosition.x,
					images [i].transform.localPosition.y - distance,
					-5f));
			} else {
				parms.Prop ("localPosition",
					        new Vector3 (images [i].transform.localPosition.x,
								images [i].transform.localPosition.y + distance,
								-5f));
			}
				
			parms.Ease (EaseType.Linear);
			parms.Delay (0f);
			HOTween.To (images [i].transform, 0f, parms);
		}
	}

	public void moveMyImagesToNextLevel () {
		// Clearing the flag first means the next addMyImages places the marker straight on
		// curLevel.
		GameDataController.instance.newLevelUnlocked = false;

		Vector3 levelSelectorPosition = MapController.instance.getLevelSelectorPosition (GameDataController.instance.curLevel);

		TweenParms parms = new TweenParms ();
		parms.Prop ("localPosition",
			new Vector3 (levelSelectorPosition.x,
				levelSelectorPosition.y + 0.8f,
				-5f));

		parms.Ease (EaseType.Linear);
		parms.Delay (0.1f);
		// After a 0.1 s delay the marker glides linearly for 0.8 s, independent of later scroll
		// moves.
		HOTween.To (images [0].transform, 0.8f, parms);

	}
}
