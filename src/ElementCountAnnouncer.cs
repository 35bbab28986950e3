/*
 * Pops up a "+count" label at a given point that grows and fades each frame and destroys itself
 * once its opacity reaches zero.
 */
using UnityEngine;

public class ElementCountAnnouncer : MonoBehaviour {

	private tk2dTextMesh label;
	private float opacity = 1; //непрозрачность
	private float scale = 0.6f; //масштаб

	void Start () {
	
	}

	public void setCount(int count,Vector3 pos){
		transform.localPosition = new Vector3(pos.x,pos.y,-5f);
		label = GetComponent<tk2dTextMesh>();
		label.text = "+" + count.ToString();
	}
	
	void Update () {
		if(opacity <= 0)
			Destroy(gameObject);

		// Scale is written only while the x scale is at most 1.2. Opacity drops by 0.018 per
		// frame, so the label is gone after about 56 frames.
		if(transform.localScale.x <= 1.2f)
			transform.localScale = new Vector3(scale,scale,scale);

		label.color = new Color (1,1,1,opacity);
		opacity -= 0.018f;
		scale += 0.05f;
	}

}
