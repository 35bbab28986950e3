/*
 * Drives the level-complete popup. Start fills in the level number and score, schedules the star
 * animation after 0.7 s and requests an ad. showStar pops the stars one at a time, and each
 * tween's completion calls showStar again until previewStarsCount stars are shown. Buttons are
 * wired while the dialog is enabled, and each one unregisters the dialog from the controller
 * before loading a scene.
 */
using UnityEngine;

public class LevelCompletedDialog : MonoBehaviour {

	public tk2dUIItem replayButton;
	public tk2dUIItem nextLevelButton;
	public tk2dUIItem closeButton;
	public tk2dTextMesh titleLabel;
	public tk2dTextMesh rewardCountLabel;
	public tk2dTextMesh scoreCountLabel;
	public tk2dSprite[] stars;

	/// <summary>
	/// Index of the next star to animate; showStar advances it.
	/// </summary>
	private int starsIndex = 0;
	private float delayToShowStar = 0f;

	void OnEnable(){
		replayButton.OnClick += replayButtonClicked;
		nextLevelButton.OnClick += nextButtonClicked;
		closeButton.OnClick += closeButtonClicked;
	}

	void OnDisable(){
		replayButton.OnClick -= replayButtonClicked;
		nextLevelButton.OnClick -= nextButtonClicked;
		closeButton.OnClick -= closeButtonClicked;
	}

	private void replayButtonClicked(){
		DialogsController.instance.removeOpenedDialog(gameObject);
		Application.LoadLevel("GamePlayScene");
	}

	private void nextButtonClicked(){
		AudioManager.instance.playMainMenuTheme();
		DialogsController.instance.removeOpenedDialog (gameObject);
		// When curLevel exceeds selectedLevel, selection moves up by one and that level is parsed
		// before the map loads. Example: curLevel 5 and selectedLevel 3 give 4.
		if (GameDataController.instance.curLevel > GameDataController.instance.selectedLevel) {
			GameDataController.instance.selectedLevel ++;
			LevelParser.readLevel (GameDataController.instance.selectedLevel);
			Application.LoadLevel ("MapMenu");
		} else {
			Application.LoadLevel ("MapMenu");
		}
	}

	private void closeButtonClicked(){
		AudioManager.instance.playMainMenuTheme();
		DialogsController.instance.removeOpenedDialog(gameObject);
		Application.LoadLevel("MapMenu");
	}

	void Start () {
		titleLabel.text = "Level " + GameDataController.instance.selectedLevel;
		scoreCountLabel.text = UpperPanelController.instance.score.ToString();

		Invoke ("showStar", 0.7f);
		AdsGol.instance.showAdWithDelay ();
	}

	private void showStar(){
		// Stop condition for the tween chain. With a count of 2, stars[0] and stars[1] scale up
		// and the third call returns.
		if (starsIndex == UpperPanelController.instance.previewStarsCount)
			return;

		AudioManager.instance.playStarAchivied ();
		Holoville.HOTween.TweenParms tweenParams;
		tweenParams = new Holoville.HOTween.TweenParms ();
		tweenParams.Prop ("localScale", new Vector3 (1.2f, 1.2f, 1.2f));
		tweenParams.Ease (Holoville.HOTween.EaseType.EaseOutBounce);
		tweenParams.OnComplete (showStar);
		tweenParams.Delay(0.1f);
		Holoville.HOTween.HOTween.To (stars [starsIndex].transform, 0.4f, tweenParams);
		starsIndex++;
	}
	
	void Update () {
	
	}


}
