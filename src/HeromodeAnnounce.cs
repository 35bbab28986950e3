/*
 * Runs a short announcement that removes itself. Start grows the crown light to full scale, and
 * three seconds later hide shrinks it to zero and destroys the whole object when that tween
 * completes. Meanwhile Update spins the light sprite each frame and enlarges and fades the title.
 */
using UnityEngine;

public class HeromodeAnnounce : MonoBehaviour {

	public tk2dSprite lightSprite;
	public tk2dTextMesh title;
	public GameObject crownLight;

	private float rotation = 0.0f; //угол поворта
	private float opacity = 1; //непрозрачность
	private float scale = 0.6f; //масштаб

	void Start(){
		Holoville.HOTween.TweenParms tweenParams;
		tweenParams = new Holoville.HOTween.TweenParms ();
		tweenParams.Prop ("localScale", new Vector3 (1, 1,1));
		tweenParams.Ease (Holoville.HOTween.EaseType.EaseOutExpo);
		tweenParams.Delay(0.1f);
		Holoville.HOTween.HOTween.To (crownLight.transform, 0.8f, tweenParams);

		Invoke ("hide", 3f);
	}

	private void hide(){
		Holoville.HOTween.TweenParms tweenParams;
		tweenParams = new Holoville.HOTween.TweenParms ();
		tweenParams.Prop ("localScale", new Vector3 (0, 0,0));
		tweenParams.Ease (Holoville.HOTween.EaseType.EaseInExpo);
		tweenParams.OnComplete (destroySelf);
		tweenParams.Delay(0.1f);
		Holoville.HOTween.HOTween.To (crownLight.transform, 0.4f, tweenParams);
	}

	private void destroySelf(){
		Destroy (gameObject);
	}

	void Update () {
		// The accumulated angle grows 4.5 degrees per frame and drives the spin.
		rotation += 4.5f;
		lightSprite.transform.localRotation = Quaternion.Euler (new Vector3(0,0,lightSprite.transform.localRotation.z - rotation));

		// The title grows 0.07 per frame while its x scale is at most 20.2. Opacity falls 0.007
		// per frame, so the title is transparent after about 143 frames.
		if(title.transform.localScale.x <= 20.2f)
			title.transform.localScale = new Vector3(scale,scale,scale);

		title.color = new Color (1, 1, 1, opacity);
		opacity -= 0.007f;
		scale += 0.07f;
	}
}
