/*
 * Popup shown before a level. It displays the level number, a stars sprite and the goal icons, and
 * offers play and five booster buttons. DialogsController calls setTitle right after creating it,
 * and Start then sets the stars sprite and builds icons from LevelData. Each booster button stacks
 * a buy-booster dialog with types 1 to 5, which hides this one until that dialog is removed.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelectDialog : MonoBehaviour {

	public tk2dTextMesh title;
	public tk2dSprite starsSprite;

	public tk2dUIItem playButton;

	public tk2dUIItem booster_1;
	public tk2dUIItem booster_2;
	public tk2dUIItem booster_3;
	public tk2dUIItem booster_4;
	public tk2dUIItem booster_5;

	private List<Booster> boostersButtonsList = new List<Booster>();

	/// <summary>
	/// Runs again when the controller reactivates this dialog after a stacked dialog closes, and
	/// resubscribes the handlers that OnDisable removed.
	/// </summary>
	void OnEnable(){
		foreach (Booster b in boostersButtonsList) {
			b.setType(b.type);
		}

		playButton.OnClick += playButtonClicked;

		booster_1.OnClick += booster_1Clicked;
		booster_2.OnClick += booster_2Clicked;
		booster_3.OnClick += booster_3Clicked;
		booster_4.OnClick += booster_4Clicked;
		booster_5.OnClick += booster_5Clicked;

	}
	
	void OnDisable(){
		playButton.OnClick -= playButtonClicked;

		booster_1.OnClick -= booster_1Clicked;
		booster_2.OnClick -= booster_2Clicked;
		booster_3.OnClick -= booster_3Clicked;
		booster_4.OnClick -= booster_4Clicked;
		booster_5.OnClick -= booster_5Clicked;

	}

	private void playButtonClicked(){
		//если не исчерпан лимит жизней, то запускаемы игровую сцену
		if (GameDataController.instance.getHeartsCount () > 0) {
			// Unregistering before the scene load lets the persistent controller restore the
			// previous dialog or drop the backdrop.
			DialogsController.instance.removeOpenedDialog(gameObject);
			Application.LoadLevel("GamePlayScene");
		}else
			DialogsController.instance.showNoHeartsDialog();
	}

	private void booster_1Clicked(){
		DialogsController.instance.showBuyBoosterDialog(1);
	}
	
	private void booster_2Clicked(){
		DialogsController.instance.showBuyBoosterDialog(2);
	}
	
	private void booster_3Clicked(){
		DialogsController.instance.showBuyBoosterDialog(3);
	}
	
	private void booster_4Clicked(){
		DialogsController.instance.showBuyBoosterDialog(4);
	}
	
	private void booster_5Clicked(){
		DialogsController.instance.showBuyBoosterDialog(5);
	}

	void Start () {
		setStarsSprite();
		addRequiredElements();
	}

	public void reloadBooster(){

	}

	//Добавляем иконки необходимых элементов
	private void addRequiredElements(){
		float interval = 1.35f;
		// Centres a row with icons 1.35 apart. With 2 goals, x is -0.675 and 0.675.
		float index = 0 - (LevelData.instance.getGoalElementsCount() - 1) * (interval / 2);
		float yPos = -0.37f;

		for(int i = 0; i < LevelData.instance.getGoalElementsCount(); i++){
			GameObject go  = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/requiredElement"));
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3 (index,yPos,-0.1f);
			go.GetComponent<RequiredElement>().setSprite(LevelData.instance.getGoalElementType(i));
			index += interval;
		}
	}

	//поставим надпись с номером уровня
	public void setTitle(int levelIndex){
		title.text = "Level " + levelIndex;
	}

	//В зависимости от пройган ли этот уровень, ставим либо звездочки
	//либо множество пустых звездочек
	private void setStarsSprite(){
		// For any level other than curLevel, the sprite name gets the stored star count appended,
		// for example "stars_2".
		if (GameDataController.instance.curLevel == GameDataController.instance.selectedLevel) {
			starsSprite.SetSprite("stars");
		} else {
			starsSprite.SetSprite ("stars_" + GameDataController.instance.getStarsCountForLevel(GameDataController.instance.selectedLevel));
			} 
	}
}
