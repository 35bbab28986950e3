/*
 * Offers 10 coins for watching a video, or for an interstitial when isAdcolonyAvailable is false.
 * Awake sets the description and button label to match the branch.
 */
using UnityEngine;

public class RewardCoins : MonoBehaviour {

	public tk2dUIItem playButton;
	public tk2dTextMesh description;
	public tk2dTextMesh buttonText;

	void OnEnable(){
		playButton.OnClick += playClicked;
	}
	
	void OnDisable(){
		playButton.OnClick -= playClicked;
	}

	void Awake(){
		if(AdsGol.instance.isAdcolonyAvailable()){
			description.text = "Watch video to get 10 coins";
			buttonText.text = "Watch";
		}else{
			description.text = "Install app to get 10 coins";
			buttonText.text = "Install";
		}
	}

	private void playClicked(){
		if(AdsGol.instance.isAdcolonyAvailable()){
			AdsGol.instance.showAdColonyVideo();		
			// On either branch the coins are added one second after the ad call, without checking
			// how the ad ended.
			Invoke ("addCoins", 1);
		}else{
			AdsGol.instance.showHzInterstitial();		
			Invoke ("addCoins", 1);
		}
	}

	private void addCoins(){
		GameDataController.instance.addCoins (10);
	}

	void Start () {
	
	}
}
