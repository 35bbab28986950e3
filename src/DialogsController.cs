/*
 * Opens popup dialogs by instantiating prefabs from Resources and keeps them in a list, so that
 * only the newest one stays on screen. Each show method loads its prefab, may pass it data, and
 * hands it to addOpenedDialog. That method slides every dialog already open off to the right and
 * creates a shared modal backdrop when the first dialog appears. Dialogs call removeOpenedDialog
 * when they close, which brings the last remaining dialog back to the centre or destroys the
 * backdrop once none are left. The static instance is set in Awake and survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogsController : MonoBehaviour {

	/// <summary>
	/// Backdrop created with the first listed dialog and destroyed when the list empties or is
	/// cleared; all stacked dialogs share it.
	/// </summary>
	private GameObject modal;

	private static DialogsController _instance;
	public static DialogsController instance {
		get {
			return _instance;
		}
	}
	/// <summary>
	/// Z value used by both the hide and show tweens, so every dialog's localPosition ends at this
	/// depth.
	/// </summary>
	public float layerOrder{get;set;}

	/// <summary>
	/// Oldest first; the last element is the dialog currently at the centre.
	/// </summary>
	private List<GameObject> openedDialogs = new List<GameObject>();

	void Awake () {
		_instance = this;
		// Keeps the controller and its dialog list alive across the Application.LoadLevel calls
		// that the dialogs make.
		DontDestroyOnLoad(this.gameObject);
		layerOrder = -7f; //базовая позиция для диалоговых окон
	}

	public void showRewardCoinsDialog(){
		GameObject go  = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/rewardCoins"));
		addOpenedDialog(go);
	}

	public void showRateDialog(){
		GameObject go  = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/rateDialog"));
		addOpenedDialog(go);
	}

	public void showCoinsShopDialog(){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/shopDialog"));
		addOpenedDialog(dialogGo);
	}

	public void showBuyHeartDialog(){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/buyHeartDialog"));
		addOpenedDialog(dialogGo);
	}

	public void showLevelSelectDialog(int levelIndex){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/levelSelectDialog"));
		// The title is set before the dialog is registered, so the number is already in place when
		// it shows.
		dialogGo.GetComponent<LevelSelectDialog>().setTitle(levelIndex);
		addOpenedDialog(dialogGo);
	}

	public void showBuyBoosterDialog(int boosterType){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/buyBoosterDialog"));
		dialogGo.GetComponent<BuyBoosterDialog>().setBoosterType(boosterType);
		addOpenedDialog(dialogGo);
	}

	public void showSettingsDialog(){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/settingsDialog"));
		addOpenedDialog(dialogGo);
	}

	public void showSettingsDialogMainMenu(){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/settingsDialogMainMenu"));
		addOpenedDialog(dialogGo);
	}

	public void showNoHeartsDialog(){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/noHeartsDialog"));
		addOpenedDialog(dialogGo);
	}

	public void showLooseLifeDialog(){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/looseLifeDialog"));
		addOpenedDialog(dialogGo);
	}

	public void showGameplayMenuDialog(){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/gameplayMenuDialog"));
		addOpenedDialog(dialogGo);
	}

	public void showLevelCompletedDialog(){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/levelCompletedDialog"));
		addOpenedDialog(dialogGo);
	}

	//Окно для текстовая анонса целей
	public void showGoalsAnnounce(){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/goalsAnnounce"));
		addOpenedDialog(dialogGo);
	}

	//Всплывающий текст, подтверждающий получыенные оч.
	public void showElementCountAnnounce(int count,Vector3 pos){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/elementCountAnnouncer"));
		// Not added to openedDialogs, so it neither hides open dialogs nor creates the backdrop;
		// the announcer destroys itself.
		dialogGo.GetComponent<ElementCountAnnouncer>().setCount(count,pos);
	}

	//Окно с анонсом для ХироМода
	public void showHeroModeAnnounce(){
		// Not registered either; the announce object removes itself after its own animation.
		Instantiate(Resources.Load("Prefabs/Dialogs/heroModeAnnounce"));
	}

	//окно сообщаем о неуспешном окончании уровня
	public void showLevelFailedLevelDialog(){
		GameObject dialogGo = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/levelFailedDilaog"));
		addOpenedDialog(dialogGo);
	}

	/// <summary>
	/// Hides every dialog already listed before appending the new one. Example: with A open,
	/// showing B tweens A to x = 10 and the list becomes [A, B], and A's backdrop is reused.
	/// </summary>
	private void addOpenedDialog(GameObject go){
		foreach(GameObject dgo in openedDialogs){
			hideDialog(dgo);
		}
		openedDialogs.Add(go);
		if(openedDialogs.Count == 1)//добавляем модальное окно, если это первый диалог
			modal  = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/modal"));

	}

	/// <summary>
	/// Remove does nothing if go is not listed, and the dialog object itself is not destroyed here.
	/// Example: removing B from [A, B] leaves [A]; A is reactivated, since disableDialog may have
	/// turned it off, and slid back to x = 0.
	/// </summary>
	public void removeOpenedDialog(GameObject go){
		openedDialogs.Remove(go);
		if(openedDialogs.Count == 0)
			Destroy(modal);
		else{
			openedDialogs[openedDialogs.Count - 1].SetActive(true);
			showDialog(openedDialogs[openedDialogs.Count - 1]);
		}
	}

	/// <summary>
	/// Forgets every dialog and destroys the backdrop without tweening or destroying the dialog
	/// objects themselves.
	/// </summary>
	public void removeAllOpenedDialogs(){
		openedDialogs.Clear();
		Destroy(modal);
	}

	/// <summary>
	/// Slides the dialog to local x = 10 over 0.4 s after a 0.1 s delay, then calls disableDialog.
	/// </summary>
	private void hideDialog(GameObject dialog){
		Holoville.HOTween.TweenParms tweenParams;
		tweenParams = new Holoville.HOTween.TweenParms ();
		tweenParams.Prop ("localPosition", new Vector3 (10, 0,instance.layerOrder));
		tweenParams.Ease (Holoville.HOTween.EaseType.EaseOutExpo);
		tweenParams.Delay(0.1f);
		tweenParams.OnComplete (disableDialog);
		Holoville.HOTween.HOTween.To (dialog.gameObject.transform, 0.4f, tweenParams);
	}

	/// <summary>
	/// Deactivates every listed dialog except the last, which is the one just added; it runs once
	/// per finished hide tween, so repeat calls switch off the same set again.
	/// </summary>
	private void disableDialog(){
		for(int i = 0; i < openedDialogs.Count -1;i++){
			openedDialogs[i].gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// Slides back to x = 0 with no delay and no completion callback.
	/// </summary>
	private void showDialog(GameObject dialog){
		Holoville.HOTween.TweenParms tweenParams;
		tweenParams = new Holoville.HOTween.TweenParms ();
		tweenParams.Prop ("localPosition", new Vector3 (0, 0,instance.layerOrder));
		tweenParams.Ease (Holoville.HOTween.EaseType.EaseOutCirc);
		tweenParams.Delay(0);
		Holoville.HOTween.HOTween.To (dialog.gameObject.transform, 0.4f, tweenParams);
	}
}
