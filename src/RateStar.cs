using UnityEngine;

public class RateStar : MonoBehaviour {

	//порядковый индекс звезды
	public int index{get;set;}

	//спрайт звезды
	public tk2dSprite starSprite;

	void Start () {
	
	}

	//смена спрайта на желтую звезду
	public void setFullStar(){
		starSprite.SetSprite("starLevelCompleted");
	}

	//смена спрайта на пустую звезду
	public void setEmptyStar(){
		starSprite.SetSprite("stars_empty");
	}
}
