/*
 * When the announce starts, lays out one goal icon per level goal in a centred row, reading each
 * goal's type and count from LevelData.
 */
using UnityEngine;

public class GoalsAnnounce : MonoBehaviour {

	void Start () {

		float interval = 1.25f;
		// The starting x centres the row. With 3 goals it is -(2 × 0.625) = -1.25, which puts the
		// icons at -1.25, 0 and 1.25.
		float index = 0 - (LevelData.instance.getGoalElementsCount() - 1) * (interval / 2);
		float yPos = 0.1f;

		for(int i = 0; i < LevelData.instance.getGoalElementsCount(); i++){
			GameObject go  = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/goalElement"));
			go.GetComponent<GoalElement>().setElementData(LevelData.instance.getGoalElementType(i),
			                                              LevelData.instance.getCountToGoal(i));
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3 (index,yPos,-0.1f);
			index += interval;
		}
	}
}
