using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Closing shared by the dialogs: the dialog shrinks away, then leaves DialogsController's stack
/// and is destroyed. The close takes longer than 0.5 s, so an Invoke of that delay on the dialog
/// (the rate dialog's store redirect) still runs.
/// </summary>
public class BaseDialog : MonoBehaviour {

	public tk2dUIItem closeButton;

	void OnEnable(){
		if(closeButton != null)
			closeButton.OnClick += playCloseAnim;
	}

	void OnDisable(){
		if(closeButton != null)
			closeButton.OnClick -= playCloseAnim;
	}

	public void playCloseAnim(){
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", new Vector3(0, 0, 0));
		parms.Ease(EaseType.EaseInBack);
		parms.Delay(0.2f);
		parms.OnComplete(closeDialog);
		HOTween.To(transform, 0.4f, parms);
	}

	private void closeDialog(){
		DialogsController.instance.removeOpenedDialog(gameObject);
		Destroy(gameObject);
	}
}
