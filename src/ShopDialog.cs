/*
 * Coin shop with five buy buttons, subscribed while the dialog is enabled. The first button adds
 * 1000 coins and then closes the dialog through BaseDialog's close animation.
 */
using UnityEngine;

public class ShopDialog : MonoBehaviour {

	public tk2dUIItem buyFirtsButton;
	public tk2dUIItem buySecondButton;
	public tk2dUIItem buyThirdButton;
	public tk2dUIItem buyFourthButton;
	public tk2dUIItem buyFifthButton;

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps handlers from doubling when the
	/// controller deactivates and reactivates the dialog.
	/// </summary>
	void OnEnable(){
		buyFirtsButton.OnClick += buyFirtsClicked;
		buySecondButton.OnClick += buySecondClicked;
		buyThirdButton.OnClick += buyThirdClicked;
		buyFourthButton.OnClick += buyFourthClicked;
		buyFifthButton.OnClick += buyFifthClicked;
	}
	
	void OnDisable(){
		buyFirtsButton.OnClick -= buyFirtsClicked;
		buySecondButton.OnClick -= buySecondClicked;
		buyThirdButton.OnClick -= buyThirdClicked;
		buyFourthButton.OnClick -= buyFourthClicked;
		buyFifthButton.OnClick -= buyFifthClicked;
	}
	
	private void buyFirtsClicked(){
		GameDataController.instance.addCoins (1000);
		gameObject.GetComponent<BaseDialog> ().playCloseAnim ();
	}
	
	private void buySecondClicked(){
	}
	
	private void buyThirdClicked(){
	}
	
	private void buyFourthClicked(){
	}
	
	private void buyFifthClicked(){
	}
	
	void Start () {
	
	}
}
