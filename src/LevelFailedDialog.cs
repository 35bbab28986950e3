/*
 * Shows the level-failed popup. On Start it takes one heart and lays out icons for the goals that
 * were not reached. Restart reloads gameplay only while hearts remain and otherwise stacks the
 * no-hearts dialog; exit returns to the map.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelFailedDialog : MonoBehaviour {

	public tk2dUIItem restartButton;
	public tk2dUIItem exitButton;

	void OnEnable(){
		restartButton.OnClick += restartButtonClicked;
		exitButton.OnClick += exitBUttonClicked;
	}
	
	void OnDisable(){
		restartButton.OnClick -= restartButtonClicked;
		exitButton.OnClick -= exitBUttonClicked;
	}

	private void restartButtonClicked(){
		if (GameDataController.instance.getHeartsCount () > 0) {
			DialogsController.instance.removeOpenedDialog (gameObject);
			Application.LoadLevel ("GamePlayScene");
		}else
			DialogsController.instance.showNoHeartsDialog();
	}

	private void exitBUttonClicked(){
		AudioManager.instance.playMainMenuTheme ();
		DialogsController.instance.removeOpenedDialog(gameObject);
		Application.LoadLevel("MapMenu");
	}

	void Start () {
		// The heart is taken when the dialog starts, so the restart check sees the reduced count.
		GameDataController.instance.reduceHeart ();

		addUncompletedElements ();
	}

	//Добавляем иконки элементов,
	//по которым мы недособрали очки
	private void addUncompletedElements(){
		List<ElementToGoal> elements = UpperPanelController.instance.getUncompletedElements ();
		// Icons sit 1.2 apart starting at -(n-1) × 0.6, which centres the row. With 3 elements, x
		// is -1.2, 0 and 1.2.
		float initX = 0 - (elements.Count - 1)*0.6f;

		for (int i=0; i<elements.Count; i++) {
			GameObject element  = (GameObject)Instantiate(Resources.Load("Prefabs/elementToGoal"));

			ElementToGoal es = element.GetComponent<ElementToGoal>();
			es.setSprite(elements[i].elementType);
			es.countToGoal = elements[i].countToGoal;
			// The preview collected count is used both as the collected value and for the failed
			// state.
			es.collectedCount = elements[i].previewCollectedCount;
			es.setFailed(elements[i].previewCollectedCount);
			es.transform.parent = gameObject.transform;
			es.transform.localPosition = new Vector3(initX,1.45f,-0.01f);
			initX += 1.2f;
		}
	}
}
