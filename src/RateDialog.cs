using UnityEngine;
using System.Collections.Generic;

public class RateDialog : MonoBehaviour {

	private List<RateStar> starsList = new List<RateStar>();

	void Start () {
		//позиция первой звезды по Х
		float xPos = -0.15f;
		// Five stars 1.1 apart, starting at x = -0.15, so the last one sits at x = 4.25.
		for(int i = 0; i < 5;i++){
			GameObject star  = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/rateStar"));
			star.transform.parent = transform;
			star.transform.localPosition = new Vector3(xPos,0.7f,-0.01f);
			star.GetComponent<RateStar>().index = i;
			starsList.Add(star.GetComponent<RateStar>());

			xPos += 1.1f;
		}
	}

	//Все звезды делаем пустыми
	private void setStarsEmpty(){
		foreach(RateStar star in starsList){
			star.setEmptyStar();
		}
	}

	//Делаем звезды до переданного индекса включительно желтыми
	private void setStarsFull(int index){
		// index is a count, not a position. Tapping the third star passes 3 and fills stars 0 to
		// 2.
		for(int i = 0; i < index;i++){
			starsList[i].setFullStar();
		}
		//если 4 и выше звезд, то перенаправляем в маркет
		if(index >= 4)
			Invoke("redirectToStore",0.5f);

		// Whatever the rating, the dialog leaves the stack and closes. The store opens 0.5 s later
		// only for ratings of 4 or 5.
		DialogsController.instance.removeOpenedDialog(gameObject);
		gameObject.GetComponent<BaseDialog>().playCloseAnim();
	}

	private void redirectToStore(){
		string address = string.Empty;
		// The store address is chosen by ProjectSettings.instance.isAmazon.
		if(ProjectSettings.instance.isAmazon)
			address = "amzn://apps/android?p=com.candy.heroesstory";
		else
			address = "market://details?id=com.candy.heroesstory";

		Application.OpenURL(address);
	}

	//отлавливаем нажатие на звезды и красим звезды в зависимости от нажатой
	void Update () {
		Ray ray = tk2dCamera.Instance.GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);
		RaycastHit hit = new RaycastHit ();
		// Hits are tested only on the frame Fire1 is pressed.
		if (Input.GetButtonDown("Fire1")){
			if(Physics.Raycast(ray, out hit)){
				foreach(RateStar star in starsList){
					if((hit.transform == star.gameObject.transform)){
						setStarsEmpty();
						setStarsFull(star.index + 1);
					}
				}
			}
		}
	}
}
