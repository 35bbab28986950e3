/*
 * Shows one goal by picking the sprite named "type_" plus the element type and printing the
 * required count.
 */
using UnityEngine;

public class GoalElement : MonoBehaviour {

	public tk2dSprite elementSprite;
	public tk2dTextMesh countLabel;

	public void setElementData(int type, int count){
		elementSprite.SetSprite ("type_" + type.ToString ());
		countLabel.text = count.ToString ();
	}
}
