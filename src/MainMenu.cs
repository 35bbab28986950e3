/*
 * Runs the title screen. Start shows an ad, scales the buttons and title in, slides four clouds in
 * one after another, grows five animals in, and schedules a star that pops in and out at random
 * spots. The callback of each intro tween starts an endless pulse, bob or drift for that group.
 * Play stops every HOTween tween, including the endless loops, before loading MapMenu; settings
 * only opens a dialog. Update handles the Android back key and spins the star each frame.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

public class MainMenu : MonoBehaviour {

	//Public
	public tk2dUIItem playButton;
	public tk2dUIItem settingsButton;

	public tk2dSprite titleSprite;

	/// <summary>
	/// clouds and cloudsFinishxPos are paired by index; showClouds and playCloudsAnim use indices 0
	/// to 3, so both need at least four entries.
	/// </summary>
	public GameObject[] clouds;
	public float[] cloudsFinishxPos;

	/// <summary>
	/// animals and animalsFinishScale are paired by index; showAnimals and playAnimalsAnim use
	/// indices 0 to 4, so both need at least five entries.
	/// </summary>
	public GameObject[] animals;
	public float[] animalsFinishScale;

	public tk2dSprite starSprite;
	/// <summary>
	/// showStar picks one of these at random each time the star reappears, so the array needs at
	/// least one entry.
	/// </summary>
	public Vector2[] starPositions;

	public GameObject bee;

	//Private
	private int cloudIndex;
	/// <summary>
	/// cloudIndex and animalsIndex count how many intro tweens have started; showClouds and
	/// showAnimals stop rescheduling themselves at 4 and 5.
	/// </summary>
	private int animalsIndex;
	/// <summary>
	/// The star's angle in degrees, kept in the range 0 to 360 by the modulo in Update.
	/// </summary>
	private float rotation;

	private bool canMoveBee = true;


	//Subscribe to events
	private void OnEnable() {
		playButton.OnClick += playButtonClicked;
		settingsButton.OnClick += settingsButtonClicked;
	}

	//Unsubscribe from events
	private void OnDisable() {
		playButton.OnClick -= playButtonClicked;
		settingsButton.OnClick -= settingsButtonClicked;
	}

	//Events
	private void playButtonClicked() {
		HOTween.Kill();
		Application.LoadLevel("MapMenu");
	}

	//Events
	private void settingsButtonClicked() {
		DialogsController.instance.showSettingsDialogMainMenu ();
	}
		
	//Lifecycle methods
	private void Start() {
		// The intro tweens start here; each looping animation starts when its intro ends.
		AdsGol.instance.showAdWithDelay ();
		showPlayButton ();
		showSettingsButton ();
		showTitle ();
		showClouds ();
		showAnimals ();
		// The first star toggle comes 3 seconds in; after that showStar reschedules itself.
		Invoke ("showStar", 3);
	}
	private void Update() {
		// On Android the back button arrives as KeyCode.Escape, so releasing it quits the app.
		if (Application.platform == RuntimePlatform.Android){
			if (Input.GetKeyUp(KeyCode.Escape)) {
				Application.Quit ();
			}
		}
		// The angle grows by 7.5 degrees per frame, so spin speed depends on frame rate; it wraps
		// at 360.
		rotation = (rotation + 7.5f) % 360f;
		starSprite.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, -rotation));
	}

	//Private
	private void showClouds() {
		// Each call starts one cloud, advances the index and schedules the next call 0.5 s later,
		// and the fifth call ends the chain. Cloud 3 is started at 1.5 s, waits 0.9 s and lands at
		// 3.4 s.
		if (cloudIndex == 4) {
			return;
		}
		TweenParms parms = new TweenParms ();
		// Only x changes: y is taken from the cloud's current position and z is set to -0.02.
		parms.Prop ("localPosition", new Vector3 (cloudsFinishxPos[cloudIndex], clouds[cloudIndex].transform.localPosition.y, -0.02f));
		parms.Ease (EaseType.EaseOutBack);

		// Only the last cloud's tween gets the callback, so the drift for all four clouds starts
		// once after the last one lands.
		if (cloudIndex == 3) {
			parms.OnComplete (playCloudsAnim);
		}

		parms.Delay (0.9f);

		HOTween.To (clouds [cloudIndex].gameObject.transform, 1f, parms);
		cloudIndex++;
		Invoke ("showClouds", 0.5f);
	}
	private void showAnimals() {
		// Same self-rescheduling chain as showClouds with 0.3 s spacing: animal 4 is started at
		// 1.2 s and finishes growing at 2.3 s.
		if (animalsIndex == 5) {
			return;
		}
		TweenParms parms = new TweenParms ();
		parms.Prop ("localScale", new Vector3 (animalsFinishScale[animalsIndex], animalsFinishScale[animalsIndex], animalsFinishScale[animalsIndex]));
		parms.Ease (EaseType.EaseOutElastic);

		if (animalsIndex == 4) {
			parms.OnComplete (playAnimalsAnim);
		}

		parms.Delay (0.1f);

		HOTween.To (animals [animalsIndex].gameObject.transform, 1f, parms);
		animalsIndex++;
		Invoke ("showAnimals", 0.3f);
	}
	private void showStar() {
		// A scale x of 0 means the star is hidden. If hidden, it moves to a random position and
		// grows for 1.5 s; if shown, it shrinks to zero in 0.3 s. Either way the next toggle comes
		// 3 to 6 s later.
		if (starSprite.transform.localScale.x == 0) {
			// Random.Range with int arguments excludes the upper bound, so the index runs from 0
			// to Length - 1.
			starSprite.transform.localPosition = starPositions [UnityEngine.Random.Range(0, starPositions.Length)];
			TweenParms parms = new TweenParms ();
			parms.Prop ("localScale", new Vector3 (1f, 1f, 1f));
			parms.Ease (EaseType.EaseOutBounce);
			parms.Delay (0.1f);
			HOTween.To (starSprite.gameObject.transform, 1.5f, parms);
			Invoke ("showStar", UnityEngine.Random.Range(3f, 6f));
		} else {
			TweenParms parms = new TweenParms ();
			parms.Prop ("localScale", new Vector3 (0f, 0f, 0f));
			parms.Ease (EaseType.EaseInBack);
			parms.Delay (0.1f);
			HOTween.To (starSprite.gameObject.transform, 0.3f, parms);
			Invoke ("showStar", UnityEngine.Random.Range (3f, 6f));
		}
	}
	private void showPlayButton() {
		TweenParms parms = new TweenParms ();
		parms.Prop ("localScale", new Vector3 (1f, 1f, 1f));
		parms.Ease (EaseType.EaseOutBack);
		parms.Delay (0.5f);
		parms.OnComplete (playPlayButtonAnim);
		HOTween.To (playButton.gameObject.transform, 1f, parms);

	}
	private void showSettingsButton() {
		TweenParms parms = new TweenParms ();
		parms.Prop ("localScale", new Vector3 (1f, 1f, 1f));
		parms.Ease (EaseType.EaseOutBack);
		parms.Delay (0.5f);
		parms.OnComplete (playSettingsButtonAnim);
		HOTween.To (settingsButton.transform, 1f, parms);	
	}
	private void playPlayButtonAnim() {
		// Loops(-1) repeats forever and Restart replays from the first tween. The button goes 1 to
		// 0.85 in 1.5 s and back to 1 in 1.5 s, a 3 s cycle that ends where it starts.
		Sequence mySequence = new Sequence(new SequenceParms().Loops (-1, LoopType.Restart));

		mySequence.Append (HOTween.To (playButton.transform, 1.5f, new TweenParms ().Prop ("localScale", new Vector3 (0.85f, 0.85f, 0.85f)).Ease (EaseType.Linear)));
		mySequence.Append (HOTween.To (playButton.transform, 1.5f, new TweenParms ().Prop ("localScale", new Vector3 (1f, 1f, 1f)).Ease (EaseType.Linear)));
		mySequence.Play ();
	}
	private void playSettingsButtonAnim() {
		Sequence mySequence = new Sequence(new SequenceParms().Loops (-1, LoopType.Restart));

		mySequence.Append (HOTween.To (settingsButton.transform, 1.5f, new TweenParms ().Prop ("localScale", new Vector3 (0.85f, 0.85f, 0.85f)).Ease (EaseType.Linear)));
		mySequence.Append (HOTween.To (settingsButton.transform, 1.5f, new TweenParms ().Prop ("localScale", new Vector3 (1f, 1f, 1f)).Ease (EaseType.Linear)));
		mySequence.Play ();
	}
	private void showTitle() {
		TweenParms parms = new TweenParms ();
		parms.Prop ("localScale", new Vector3 (1f, 1f, 1f));
		parms.Ease (EaseType.EaseOutBack);
		parms.Delay (0.3f);
		parms.OnComplete (playTitleAnim);
		HOTween.To (titleSprite.transform, 1f, parms);	
	}
	private void playTitleAnim() {
		// Yoyo plays the sequence forward and then in reverse. The title goes to y -2.5, then to
		// -3 over 9 s, and then returns along the same path to where the intro left it.
		Sequence mySequence = new Sequence(new SequenceParms().Loops (-1, LoopType.Yoyo));
		mySequence.Append (HOTween.To (titleSprite.transform, 4.5f, new TweenParms ().Prop ("localPosition", new Vector3 (0, -2.5f, 0)).Ease (EaseType.Linear)));
		mySequence.Append (HOTween.To (titleSprite.transform, 4.5f, new TweenParms ().Prop ("localPosition", new Vector3 (0, -3f, 0)).Ease (EaseType.Linear)));
		mySequence.Play ();
	}
	private void playCloudsAnim() {
		// Both targets are computed from the cloud's y before the sequence plays. The cloud goes
		// from y to y - 0.2 and then to y + 0.2, a 0.4 swing. The random durations keep the four
		// clouds out of step.
		for (int i = 0; i < 4; i++) {
			float y = UnityEngine.Random.Range (2.5f, 4.5f);
			Sequence mySequence = new Sequence(new SequenceParms().Loops (-1, LoopType.Yoyo));
			mySequence.Append (HOTween.To (clouds[i].transform, UnityEngine.Random.Range(3.5f, 7.5f), new TweenParms ().Prop ("localPosition", new Vector3 (clouds[i].transform.localPosition.x, clouds[i].transform.localPosition.y - 0.2f, -0.02f)).Ease (EaseType.Linear)));
			mySequence.Append (HOTween.To (clouds[i].transform, UnityEngine.Random.Range(3.5f, 8.5f), new TweenParms ().Prop ("localPosition", new Vector3 (clouds[i].transform.localPosition.x, clouds[i].transform.localPosition.y + 0.2f, -0.02f)).Ease (EaseType.Linear)));
			mySequence.Play ();
		}
	}
	private void playAnimalsAnim() {
		for (int i = 0; i < 5; i++) {
			// Animal 2 gets z -0.03 while the others get -0.01, giving it a different depth from
			// the rest. Like the clouds, each animal swings from y - 0.2 to y + 0.2 around its
			// position when this runs.
			float z = -0.01f;
			if (i == 2) {
				z = -0.03f;
			}
			float y = UnityEngine.Random.Range (2.5f, 4.5f);
			Sequence mySequence = new Sequence(new SequenceParms().Loops (-1, LoopType.Yoyo));
			mySequence.Append (HOTween.To (animals[i].transform, UnityEngine.Random.Range(3.5f, 7.5f), new TweenParms ().Prop ("localPosition", new Vector3 (animals[i].transform.localPosition.x, animals[i].transform.localPosition.y - 0.2f, z)).Ease (EaseType.Linear)));
			mySequence.Append (HOTween.To (animals[i].transform, UnityEngine.Random.Range(3.5f, 8.5f), new TweenParms ().Prop ("localPosition", new Vector3 (animals[i].transform.localPosition.x, animals[i].transform.localPosition.y + 0.2f, z)).Ease (EaseType.Linear)));
			mySequence.Play ();
		}
	}

}
