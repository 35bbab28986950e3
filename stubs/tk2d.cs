// Stand-in for 2D Toolkit (tk2dSprite, tk2dTextMesh, tk2dUIItem, tk2dCamera): sprite names, art
// bounds, text and colour are kept, nothing is drawn; a tap whose press and release both land on
// a UI item's enabled collider raises its OnClick, as tk2d's UI camera does.
using System;
using UnityEngine;

public class tk2dSprite : Component {
	public string spriteName;
	// The art's size in units, as the sprite collection holds it.
	public Vector2 artSize;

	public void SetSprite(string name) {
		spriteName = name;
	}

	// Unscaled, as the art is.
	public Bounds GetBounds() {
		return new Bounds { size = artSize };
	}
}

public class tk2dTextMesh : Component {
	public string text;
	public Color color = new Color(1, 1, 1, 1);
}

public class tk2dUIItem : Component {
	private static tk2dUIItem pressed;

	public event Action OnClick;

	// Once a frame, from the engine, before the scripts' Update.
	internal static void processTaps() {
		if (Input.GetButtonDown("Fire1")) {
			pressed = itemUnderPointer();
		}
		if (Input.GetButtonUp("Fire1")) {
			tk2dUIItem item = itemUnderPointer();
			if (item != null && item == pressed) {
				item.OnClick?.Invoke();
			}
			pressed = null;
		}
	}

	private static tk2dUIItem itemUnderPointer() {
		RaycastHit hit;
		if (tk2dCamera.Instance == null || !Physics.Raycast(tk2dCamera.Instance.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit)) {
			return null;
		}
		return hit.transform.GetComponent<tk2dUIItem>();
	}
}

public class tk2dCamera : MonoBehaviour {
	private static tk2dCamera _instance;

	public static tk2dCamera Instance {
		get { return _instance; }
	}

	void Awake() {
		_instance = this;
	}
}
