/*
 * Offers a heart for coins while showing the countdown to the next free heart. Start refreshes the
 * timer label every second, beginning after 0.5 s. When hearts reach maxHearts, the dialog closes
 * itself through BaseDialog. Buying spends heartCost coins if the player has enough, otherwise it
 * opens the coin shop on top.
 */
using UnityEngine;
using System;

public class NoHeartsDialog : MonoBehaviour {

	public tk2dUIItem buyButton;
	public tk2dTextMesh timeText;

	void OnEnable(){
		buyButton.OnClick += buyButtonClicked;
	}
	
	void OnDisable(){
		buyButton.OnClick -= buyButtonClicked;
	}

	private void buyButtonClicked(){

		//проверяем хваетает ли монет
		if (GameDataController.instance.getCoinsCount () >= GameDataController.instance.heartCost) {
			GameDataController.instance.reduceCoins(GameDataController.instance.heartCost);
			GameDataController.instance.addHeart (true);
			gameObject.GetComponent<BaseDialog> ().playCloseAnim ();
		}else
			DialogsController.instance.showCoinsShopDialog();//покупаем монеты
	}

	void Start () {
		// The repeat keeps running until the object is gone.
		InvokeRepeating ("updateTimeLabel", 0.5f, 1f);
	}

	//Показываем время восстановления сердец
	private void updateTimeLabel(){

		//если набрали в результате сердца, закрываем окно
		if(GameDataController.instance.getHeartsCount() == GameDataController.maxHearts){
			gameObject.GetComponent<BaseDialog>().playCloseAnim();
			return;
		}

		string timeString = "{0}:{1}";

		//запишем ведущий 0 перед цифрами секунд
		if(GameDataController.instance.timeToNextHeart.Seconds < 10)
			timeString = "{0}:0{1}";
			
		string text = String.Format(timeString, 
		                            GameDataController.instance.timeToNextHeart.Minutes, 
		                            GameDataController.instance.timeToNextHeart.Seconds);
		timeText.text = text;
	}

	void Update () {
	}
}
