/*
 * Drives the top bar of hearts and coins. Its buttons open the buy-heart, reward-coins and
 * settings dialogs, and Start fills both labels and slides the panel into view. At max hearts the
 * hearts label shows "Full" and the add button is hidden. Otherwise a countdown to the next heart
 * is refreshed once per second. The update methods read GameDataController each time, so callers
 * run them after changing the counts.
 */
using UnityEngine;
using Holoville.HOTween;

public class Panel : MonoBehaviour {
	//Public
	public tk2dUIItem addHeartsButton;
	public tk2dUIItem addCoinsButton;

	public tk2dTextMesh heartsCountLabel;
	public tk2dTextMesh heartsTimeLabel;

	public tk2dTextMesh coinsCountLabel;

	public tk2dUIItem settingsButton;

	//Instance
	private static Panel _instance;
	public static Panel instance {
		get {
			return _instance;
		}
	}
	private void Awake () {
		_instance = this;
	}

	//Subscribe to events
	private void OnEnable() {
		addHeartsButton.OnClick += addHeartsButtonClicked;
		addCoinsButton.OnClick += addCoinsButtonClicked;

		settingsButton.OnClick += settingsButtonClicked;
	}

	//Unsubscribe from events
	private void OnDisable() {
		addHeartsButton.OnClick -= addHeartsButtonClicked;
		addCoinsButton.OnClick -= addCoinsButtonClicked;

		settingsButton.OnClick -= settingsButtonClicked;
	}

	//Events
	private void addHeartsButtonClicked() {
		DialogsController.instance.showBuyHeartDialog ();
	}
	private void addCoinsButtonClicked() {
		DialogsController.instance.showRewardCoinsDialog ();
	}
	private void settingsButtonClicked() {
		DialogsController.instance.showSettingsDialog ();
	}

	//Lifecycle methods
	private void Start() {
		updateCoinsCountLabel ();
		updateHeartsCountLabel ();

		showPanelAnim ();
	}

	//Private
	private void showPanelAnim () {
		TweenParms parms = new TweenParms ();
		// The panel slides to y -1.68; hidePanelAnim sends it back up to 0.65.
		parms.Prop ("localPosition", new Vector3 (0f, -1.68f, -5f));
		parms.Ease (EaseType.EaseOutBack);
		parms.Delay (0.2f);
		HOTween.To (this.gameObject.transform, 0.5f, parms);
	}
	private void hidePanelAnim () {
		TweenParms parms = new TweenParms ();
		parms.Prop ("localPosition", new Vector3 (0f, 0.65f, -5f));
		parms.Ease (EaseType.EaseInBack);
		parms.Delay (0.2f);
		HOTween.To (this.gameObject.transform, 0.3f, parms);
	}

	//Public
	public void updateCoinsCountLabel () {
		coinsCountLabel.text = GameDataController.instance.getCoinsCount().ToString();
	}

	public void updateHeartsCountLabel () {
		heartsCountLabel.text = GameDataController.instance.getHeartsCount().ToString();

		if (GameDataController.instance.getHeartsCount() == GameDataController.maxHearts) {
			heartsTimeLabel.text = "Full";
			addHeartsButton.gameObject.SetActive (false);

			// Stops the countdown refresh at full hearts so it no longer overwrites "Full".
			if (IsInvoking ("updateTimeLabel")) {
				CancelInvoke ("updateTimeLabel");
			}
		} else {
			addHeartsButton.gameObject.SetActive (true);
			// First refresh after 0.1 s, then one every second.
			InvokeRepeating ("updateTimeLabel", 0.1f, 1.0f);
		}
	}

	//Private
	private void updateTimeLabel () {

		string s = "{0}:{1}";
		// Seconds below 10 get a leading zero, so 4 min 7 s shows "4:07" rather than "4:7";
		// minutes are not padded.
		if (GameDataController.instance.timeToNextHeart.Seconds < 10) {
			s = "{0}:0{1}";
		}

		string t = string.Format (s,
				GameDataController.instance.timeToNextHeart.Minutes,
				GameDataController.instance.timeToNextHeart.Seconds);
		heartsTimeLabel.text = t;
	}
}
