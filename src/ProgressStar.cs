/*
 * Plays the star sound through AudioManager, turns on the full-star sprite, and springs its scale
 * to 1 with an elastic ease.
 */
using UnityEngine;
using Holoville.HOTween;

public class ProgressStar : MonoBehaviour {

	public tk2dSprite fullStar;


	// Use this for initialization
	void Start () {
	
	}

	public void showFullStar(){

		AudioManager.instance.playStarAchivied();

		fullStar.gameObject.SetActive(true);

		TweenParms parms = new TweenParms();
		parms.Prop("localScale",new Vector3(1,1,1));
		parms.Ease(EaseType.EaseOutElastic);
		HOTween.To(fullStar.transform,0.7f,parms);

	}

}
