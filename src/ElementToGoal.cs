using UnityEngine;

/// <summary>
/// One goal icon: its element type and how many of it are still to collect.
/// </summary>
public class ElementToGoal : MonoBehaviour {

	public tk2dSprite sprite;
	public tk2dTextMesh countLabel;

	public int elementType;
	public int countToGoal;
	public int collectedCount;
	public int previewCollectedCount;

	//цель выполнена по предварительному счету
	public bool done{
		get{
			return previewCollectedCount >= countToGoal;
		}
	}

	void Start () {
		updateGoalCount(0);
	}

	public void setSprite(int type){
		elementType = type;
		sprite.SetSprite("type_" + type);
	}

	public void addPreviewCollectedCount(int count){
		previewCollectedCount += count;
	}

	//надпись показывает, сколько осталось собрать
	public void updateGoalCount(int count){
		collectedCount += count;
		countLabel.text = System.Math.Max(0, countToGoal - collectedCount).ToString();
	}

	public void setFailed(int collected){
		countLabel.color = Color.red;
		countLabel.text = (countToGoal - collected).ToString();
	}
}
