/*
 * Confirms losing a life. OK takes one heart, clears the controller's dialog list and backdrop,
 * switches to the menu music and loads the map scene.
 */
using UnityEngine;

public class LooseLifeDialog : MonoBehaviour {

	public tk2dUIItem okButton;

	void OnEnable(){
		okButton.OnClick += okButtonClicked;
	}
	
	void OnDisable(){
		okButton.OnClick -= okButtonClicked;
	}

	private void okButtonClicked(){
		GameDataController.instance.reduceHeart ();
		DialogsController.instance.removeAllOpenedDialogs ();

		AudioManager.instance.playMainMenuTheme ();
		Application.LoadLevel("MapMenu");
	}

	void Start () {
	}
	
	void Update () {
	}
}
