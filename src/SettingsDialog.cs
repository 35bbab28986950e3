/*
 * Settings popup that toggles music and sounds and can return to the main menu. Each toggle flips
 * its flag in GameDataController, swaps the button sprite and tells AudioManager. Start sets the
 * initial sprites from the stored flags.
 */
using UnityEngine;

public class SettingsDialog : MonoBehaviour {

	public tk2dUIItem mainMenuButton;
	public tk2dUIItem musicOffButton;
	public tk2dUIItem soundsOffButton;

	void OnEnable(){
		mainMenuButton.OnClick += mainMenuButtonClicked;
		musicOffButton.OnClick += musicOffClicked;
		soundsOffButton.OnClick += soundsOffClicked;
	}
	
	void OnDisable(){
		mainMenuButton.OnClick -= mainMenuButtonClicked;
		musicOffButton.OnClick -= musicOffClicked;
		soundsOffButton.OnClick -= soundsOffClicked;
	}

	private void mainMenuButtonClicked(){
		// Unregisters the dialog first so that the persistent controller updates its list and
		// backdrop before the scene changes.
		DialogsController.instance.removeOpenedDialog (gameObject);
		Application.LoadLevel("MainMenu");
	}

	private void musicOffClicked(){
		// The flag is read before it is written, so the sprite and the AudioManager call both
		// follow the new value.
		if (!GameDataController.instance.musicOff) {
			GameDataController.instance.musicOff = true;
			musicOffButton.GetComponentInChildren<tk2dSprite> ().SetSprite ("musicOff");
			AudioManager.instance.turnOffMusic (true);
		} else {
			GameDataController.instance.musicOff = false;
			musicOffButton.GetComponentInChildren<tk2dSprite> ().SetSprite ("musicOn");
			AudioManager.instance.turnOffMusic(false);
		}
	}

	private void soundsOffClicked(){
		if (!GameDataController.instance.soundsOff) {
			GameDataController.instance.soundsOff = true;
			soundsOffButton.GetComponentInChildren<tk2dSprite> ().SetSprite ("volumeOff");
			AudioManager.instance.turnSounsOff (true);
		} else {
			GameDataController.instance.soundsOff = false;
			soundsOffButton.GetComponentInChildren<tk2dSprite> ().SetSprite ("volumeOn");
			AudioManager.instance.turnSounsOff (false);
		}
	}

	void Start () {
		if (GameDataController.instance.musicOff) {
			musicOffButton.GetComponentInChildren<tk2dSprite> ().SetSprite ("musicOff");
		} else {
			// With music on, the button keeps the sprite the prefab already has.
			GameDataController.instance.musicOff = false;
		}

		if (GameDataController.instance.soundsOff) {
			soundsOffButton.GetComponentInChildren<tk2dSprite>().SetSprite("volumeOff");
		} else {
			soundsOffButton.GetComponentInChildren<tk2dSprite>().SetSprite("volumeOn");
		}
	}
	
	void Update () {	
	}
}
