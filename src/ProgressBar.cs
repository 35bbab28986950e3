/*
 * Draws the level progress bar. The bar's full length stands for 120% of the three-star count.
 * Start reads the thresholds from LevelData, so the level must already be parsed. It places three
 * star markers at positions proportional to those thresholds. moveProgress scales the fill by the
 * same ratio.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class ProgressBar : MonoBehaviour {

	public tk2dSprite progressPanel;
	public tk2dSprite progressSprite;

	List<ProgressStar> starsList = new List<ProgressStar>();

	
	private static ProgressBar _instance;
	public static ProgressBar instance{
		get{
			return _instance;
		}
	}
	
	// Use this for initialization
	void Awake () {
		_instance = this;
	}

	void Start () {
		addStars();
	}


	private void addStars(){

		float percentPos;
		float pos;
		int starlabelNumber= 0;


		for(int i = 0; i < 3;i++){

			switch(i){
			case 0:
				starlabelNumber = LevelData.instance.oneStarCount;
				break;
			case 1:
				starlabelNumber = LevelData.instance.twoStarCount;
				break;
			case 2:
				starlabelNumber = LevelData.instance.threeStarCount;
				break;
			}

			// With threeStarCount 100 and oneStarCount 40, this gives 40·100/120 ≈ 33.3%. The
			// three-star marker sits at 83.3% of the panel width.
			percentPos = starlabelNumber * 100f / (LevelData.instance.threeStarCount * 1.2f);
			pos = progressPanel.GetBounds().size.x * percentPos / 100.0f ;

			GameObject progressStarl = (GameObject)Instantiate(Resources.Load("Prefabs/progressStar"));
			// Markers are parented to the panel's parent, so they sit beside the panel rather than
			// inside it.
			progressStarl.transform.parent = progressPanel.transform.parent.transform;
			progressStarl.transform.localPosition = new Vector3(pos,0,-0.03f);

			starsList.Add(progressStarl.GetComponent<ProgressStar>());


		}

	}



	public void moveProgress(int count){
		
		// For example, with count 60 and threeStarCount 100, 60·100/120/100 gives 0.5, half the
		// fill.
		float percentCount = count * 100f / (LevelData.instance.threeStarCount * 1.2f)/100f;

		// The fill is full once collection reaches 120% of the three-star count.
		if(percentCount>=1){
			percentCount = 1;
		}
		TweenParms parms = new TweenParms();
		parms.Prop("localScale",new Vector3(percentCount,1,1));
		parms.Ease(EaseType.Linear);
		HOTween.To(progressSprite.transform,0.3f,parms);


	}

	public void showStar(int starNumber){
		// starNumber is 1-based; the markers are stored in threshold order.
		starsList[starNumber-1].showFullStar();
	}

	public Vector3 getProgressBarPos(){

		return progressPanel.transform.localPosition;

	}
	

	void Update () {
	
	}
}
