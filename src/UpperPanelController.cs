/*
 * Tracks level goals in the upper panel. Start creates one ElementToGoal widget per goal in
 * LevelData and sums all goal counts. Two counters run side by side. The preview counter tracks
 * preview stars, updates the widgets' preview counts and checks for completion. The collected
 * counter drives the progress bar, the stars and the score. When every widget reports done,
 * MatrixController is told once that the level is finished.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpperPanelController : MonoBehaviour {

	public tk2dTextMesh movesCountLabel;
	public int allElementsCount {get;set;}
	int collectedElementsCount;
	[HideInInspector]
	public int starsAchiviedCount;
	public int score {get;set;}

	int previewCollectedCount;
	[HideInInspector]
	public int previewStarsCount;

	private bool _collectedAll;
	public bool collectedAll{
		get{
			return _collectedAll;
		}
	}


	/// <summary>
	/// Kept in the same order as LevelData's goal lists.
	/// </summary>
	List<ElementToGoal> elementsToGoalList = new List<ElementToGoal>();


	private static UpperPanelController _instance;
	public static UpperPanelController instance{
		get{
			return _instance;
		}
	}
	
	// Use this for initialization
	void Awake () {
		_instance = this;
		allElementsCount = 0;
		collectedElementsCount = 0;
	}
	
	void Start () {
		score = 0;
		addElemestToGoal();
		setMovesCount(LevelData.instance.movesCount);
	}
	
	private void addElemestToGoal(){
		
		// Widgets are laid out left to right from x = -0.9 in steps of 1.2, for example -0.9, 0.3
		// and 1.5.
		float pos = -0.9f;
		float posY = -0.7f;
		
		for(int i = 0; i < LevelData.instance.getGoalElementsCount() ; i++){
			GameObject elementToGoal = (GameObject)Instantiate(Resources.Load("Prefabs/elementToGoal")); 
			ElementToGoal element = elementToGoal.GetComponent<ElementToGoal>();
			
			element.transform.parent = this.transform;
			element.transform.localPosition = new Vector3(pos,posY,-0.01f);
			
			element.setSprite(LevelData.instance.getGoalElementType(i));


            allElementsCount += LevelData.instance.getCountToGoal(i);
			

            
            

			element.countToGoal = LevelData.instance.getCountToGoal(i);
			
			elementsToGoalList.Add(element);
			
			pos += 1.2f;
			
		}
		
	}

	public Vector3 getGoalElementUIPosition(int type){
		// Find returns null when no widget has this type, so callers must pass a goal type.
		return elementsToGoalList.Find(x => x.elementType == type).transform.position;
	}

	public void setMovesCount(int movesCount){
		movesCountLabel.text = movesCount.ToString();
	}

    public void addPreviewCollectedCount(int type, int count) {
        previewCollectedCount += count;

        // The three separate checks let one call cross several thresholds. For example, with
        // thresholds 10/20/30, a jump from 0 to 25 raises previewStarsCount from 0 to 2.
        if (previewCollectedCount >= LevelData.instance.oneStarCount && previewStarsCount < 1)
        {

            previewStarsCount++;
        }
        if (previewCollectedCount >= LevelData.instance.twoStarCount && previewStarsCount < 2)
        {

            previewStarsCount++;
        }
        if (previewCollectedCount >= LevelData.instance.threeStarCount && previewStarsCount < 3)
        {

            previewStarsCount++;
        }


        elementsToGoalList.Find(x => x.elementType == type).addPreviewCollectedCount(count);

        // Once completion has been detected, it is not checked again, so setLevelFinished runs
        // once.
        if (!_collectedAll)
        {
            checkAllElementsCollected();
        }

    }
	
	public void addCollectedElementFor(int type,int count){

		collectedElementsCount += count;
		ProgressBar.instance.moveProgress(collectedElementsCount);

		// Same stepping as the preview stars, but each step also shows the matching star on the
		// progress bar.
		if(collectedElementsCount >= LevelData.instance.oneStarCount && starsAchiviedCount < 1){		
			ProgressBar.instance.showStar(1);
			starsAchiviedCount++;
		}
		if(collectedElementsCount >= LevelData.instance.twoStarCount && starsAchiviedCount < 2){
			ProgressBar.instance.showStar(2);
			starsAchiviedCount++;
		}
		if(collectedElementsCount >= LevelData.instance.threeStarCount && starsAchiviedCount < 3){
			ProgressBar.instance.showStar(3);
			starsAchiviedCount++;
		}

		elementsToGoalList.Find(x => x.elementType == type).updateGoalCount(count);

        // Integer division comes first. With allElementsCount 30, each element is worth 2333
        // points, so collecting all 30 gives 69990.
        score += (70000 / allElementsCount) * count;
	}
	
	private void checkAllElementsCollected(){
		
		bool complete = true;
		
		for(int i = 0 ; i < elementsToGoalList.Count; i++){
			
			// With no goal widgets the loop never runs, and the level counts as complete.
			if(!elementsToGoalList[i].done){
				complete = false;
			}
			
		}
		
		if(complete){
			_collectedAll = true;
			MatrixController.instance.setLevelFinished();
			
		}
	}
	
	public List<ElementToGoal> getUncompletedElements(){
		
		// Builds a new list, so the caller can change it without touching elementsToGoalList.
		List <ElementToGoal> result = new List<ElementToGoal>();
		
		foreach(ElementToGoal element in elementsToGoalList){
			
			if(!element.done){
				result.Add(element);
			}
		}
		
		return result;
		
	}
	
}
