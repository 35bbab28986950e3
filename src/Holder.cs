/*
 * Stores a holder's int type and hands its look to the HolderAnimation on the same GameObject;
 * removeHolder plays that animation's action and destroys the GameObject one second later.
 */
using UnityEngine;

public class Holder : MonoBehaviour {

	public int holderType {get;set;}

	// Use this for initialization
	void Start () {
	
	}

	public void setType(int type){
		holderType = type;

		gameObject.GetComponent<HolderAnimation>().setAnimation(holderType);
	}

	public void removeHolder(){

		gameObject.GetComponent<HolderAnimation>().playAction();

		Invoke("deleteSelf",1.0f);

	}

	private void deleteSelf(){
		Destroy(gameObject);


	}
}
