/*
 * Shows one required element icon by choosing the sprite named "type_" plus the type number.
 */
using UnityEngine;

public class RequiredElement : MonoBehaviour {

	public tk2dSprite sprite;

	void Start () {
	
	}

	public void setSprite(int type){
		sprite.SetSprite("type_" + type);
	}
}
