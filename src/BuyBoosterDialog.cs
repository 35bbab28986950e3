using UnityEngine;

public class BuyBoosterDialog : MonoBehaviour {

	public Booster booster;

	//показываем, для какого бустера открыто окно
	public void setBoosterType(int boosterType){
		booster.setType(boosterType);
	}
}
