/*
 * Animates the in-level panels with HOTween. Awake publishes a static instance for other scripts
 * to call. Start asks DialogsController to show the goals announcement, then waits 2.5 seconds
 * before sliding the upper and bottom panels into place. The booster panel is swapped against the
 * bottom panel: showing one moves the other down, and hiding the booster panel brings the bottom
 * panel back.
 */
using UnityEngine;
using Holoville.HOTween;


public class GUIController : MonoBehaviour {

	public GameObject matrix;

	public GameObject upperPanel;
	public GameObject bottomPanel;
	public GameObject boosterPanel;

	/// <summary>
	/// Set only in Awake, so the getter returns null until this component has woken.
	/// </summary>
	private static GUIController _instance;
	public static GUIController instance{
		get{
			return _instance;
		}
	}

	
	void Awake () {
		_instance = this;
	}


	// Use this for initialization
	void Start () {
	
		DialogsController.instance.showGoalsAnnounce();
		// Invoke looks up the method by its name string, so renaming showPanels silently stops the
		// panels from appearing.
		Invoke("showPanels",2.5f);


	}

	public void showPanels(){
		showUpperPanel();
		showBottomPanel();
	}

	private void showUpperPanel(){

		// Both panels settle at the parent's origin, just in front on z; EaseOutBack overshoots
		// slightly before stopping.
		TweenParms parms = new TweenParms();										
		parms.Prop("localPosition",new Vector3(0,0,-0.01f));
		parms.Ease(EaseType.EaseOutBack);
		parms.Delay(0.1f);
		HOTween.To(upperPanel.transform,0.7f,parms);


	}

	private void hideUpperPanel(){

	}
	
	private void showBottomPanel(){
		
		TweenParms parms = new TweenParms();										
		parms.Prop("localPosition",new Vector3(0,0,-0.01f));
		parms.Ease(EaseType.EaseOutBack);
		parms.Delay(0.1f);
		HOTween.To(bottomPanel.transform,0.7f,parms);
		
		
	}

	private void hideBottomPanel(){

		TweenParms parms = new TweenParms();										
		// Moves the bottom panel 5 units down, the same offset hideBoostersPanel uses for the
		// booster panel.
		parms.Prop("localPosition",new Vector3(0,-5f,-0.01f));
		parms.Ease(EaseType.EaseOutBack);
		parms.Delay(0.1f);
		HOTween.To(bottomPanel.transform,0.7f,parms);
		
	}

	public void showBoostersPanel(){
		
		// The bottom panel starts leaving before the booster panel arrives at y = -0.6; both
		// tweens run in parallel after the same 0.1 s delay.
		hideBottomPanel();

		TweenParms parms = new TweenParms();										
		parms.Prop("localPosition",new Vector3(0,-0.6f,-0.01f));
		parms.Ease(EaseType.Linear);
		parms.Delay(0.1f);
		HOTween.To(boosterPanel.transform,0.7f,parms);
		
		
	}
	
	public void hideBoostersPanel(){

		
		TweenParms parms = new TweenParms();										
		parms.Prop("localPosition",new Vector3(0,-5f,-0.01f));
		parms.Ease(EaseType.Linear);
		parms.Delay(0.1f);
		HOTween.To(boosterPanel.transform,0.7f,parms);

		
		showBottomPanel();
		
	}

	public void moveMatrix(){
		
		// Only the scale is tweened, back to 1, in 0.4 s.
		TweenParms parms = new TweenParms();
		parms.Prop("localScale",new Vector3(1,1,1));
		parms.Ease(EaseType.EaseOutBack);
		parms.Delay(0.1f);
		HOTween.To(matrix.transform,0.4f,parms);
		
	}




	void Update () {
	
	}
}
