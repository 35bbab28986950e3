/*
 * Shows the art for a booster type, named booster_ plus the type number, such as booster_3 for
 * type 3.
 */
using UnityEngine;

public class Booster : MonoBehaviour {

	public tk2dSprite sprite;

	public int type;

	public void setType(int boosterType){
		type = boosterType;
		sprite.SetSprite("booster_" + type);
	}
}
