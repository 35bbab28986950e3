/*
 * A clickable map marker for one level. It shows the level number, swaps its sprite for boss or
 * completed states, and on Start shows stars for levels below the current one. Start reads
 * levelNumber, which stays 0 until setLevelNumber is called. A click records the level as
 * selected, reads that level, then opens the level dialog for the same number.
 */
using UnityEngine;

public class LevelSelector : MonoBehaviour {
	//Public
	public tk2dUIItem button;
	public tk2dSprite selectorSprite;
	public tk2dTextMesh levelText;
	public tk2dSprite starsSprite;

	//Private
	private int levelNumber;

	//Public
	public int selectorType { get; set; }
	public Vector2 position { get; set; }
	//Public
	public void hideStars () {
		starsSprite.gameObject.SetActive (false);
	}
	public void showStars () {
		starsSprite.gameObject.SetActive (true);
	}
	public void hideLevelNumber () {
		levelText.gameObject.SetActive (false);
	}
	//Subscribe to events
	private void OnEnable() {
		// Adding here and removing in OnDisable keeps one handler attached while the object is
		// active, so a re-enabled selector does not fire twice.
		button.OnClick += buttonCliked;
	}

	//Unsubscribe from events
	private void OnDisable() {
		button.OnClick -= buttonCliked;
	}

	//Events
	private void buttonCliked() {
		GameDataController.instance.selectedLevel = levelNumber;
		LevelParser.readLevel (levelNumber);
		DialogsController.instance.showLevelSelectDialog (levelNumber);
	}

	//Lifecycle methods
	private void Start() {
		// Only levels below curLevel get stars; the current and later levels leave starsSprite as
		// it is.
		if (levelNumber < GameDataController.instance.curLevel) {
			setStars ();
		}
	}

	//Public
	public void setType(int type) {
		selectorType = type;
		// Only type 1 changes the sprite; any other value is stored but changes nothing visible.
		if (type == 1) {
			selectorSprite.SetSprite ("bossLevel");
		}
	}
	public void setActiveSprite() {
		selectorSprite.SetSprite ("success_level");
	 }
	public void disableCollider() {
		button.GetComponent<Collider>().enabled = false;
	}
	public void addAnimation() {
		GameObject bounceSprite = (GameObject)Instantiate(Resources.Load("Prefabs/circleAnim"));
		bounceSprite.transform.parent = transform;
		bounceSprite.transform.localPosition = new Vector3 (0f, -0.03f, 0f);
	}
	public void setLevelNumber(int number) {
		levelNumber = number;
		levelText.text = levelNumber.ToString();
	}
	public int getLevelNumber () {
		return this.levelNumber;
	}

	//Private
	private void setStars () {
		// The sprite name is the star count followed by "_star", so a count of 2 selects "2_star".
		starsSprite.SetSprite(GameDataController.instance.getStarsCountForLevel(this.levelNumber) + "_star");
	}
}
