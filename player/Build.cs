/*
 * Static helpers that build the scene and prefab object trees from code, each returning the object
 * or component it made so callers can chain or store it. The obj helper parents a new object and
 * places it locally, and the sprite, button and label helpers build on it. Each helper uses a
 * different small negative z so that labels, sprites and buttons stack in a fixed order in front
 * of their parent.
 */
using UnityEngine;

// What the editor does with a scene or prefab file: objects named after the fields that hold them,
// at their places, with their art sizes and colliders.
public static class Build {
	/// <summary>
	/// The position is local, so it is relative to the parent; a null parent puts the object at the
	/// scene root.
	/// </summary>
	public static GameObject obj(string name, Transform parent, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Uniform scale on all three axes; a scale of 0 hides an object until a tween grows it.
	/// </summary>
	public static GameObject scaled(GameObject go, float scale) {
		go.transform.localScale = new Vector3(scale, scale, scale);
		return go;
	}

	/// <summary>
	/// The object's name doubles as the sprite name it shows, and z of -0.01 puts the art just in
	/// front of its parent.
	/// </summary>
	public static tk2dSprite sprite(string name, Transform parent, float x = 0, float y = 0, float width = 1, float height = 1) {
		tk2dSprite sprite = obj(name, parent, x, y, -0.01f).AddComponent<tk2dSprite>();
		sprite.SetSprite(name);
		sprite.artSize = new Vector2(width, height);
		return sprite;
	}

	public static Collider collider(GameObject go, float width, float height) {
		Collider collider = go.AddComponent<Collider>();
		collider.size = new Vector2(width, height);
		return collider;
	}

	/// <summary>
	/// The z is moved to -0.1, in front of plain sprites and labels, and the collider matches the
	/// art size so the clickable area is the whole image.
	/// </summary>
	public static tk2dUIItem button(string name, Transform parent, float x, float y, float width = 1.2f, float height = 0.6f) {
		tk2dSprite art = sprite(name, parent, x, y, width, height);
		art.transform.localPosition = new Vector3(x, y, -0.1f);
		collider(art.gameObject, width, height);
		return art.gameObject.AddComponent<tk2dUIItem>();
	}

	/// <summary>
	/// Labels sit at -0.02, one step in front of sprites at -0.01, so text draws over the art
	/// beside it.
	/// </summary>
	public static tk2dTextMesh label(string name, Transform parent, float x = 0, float y = 0) {
		return obj(name, parent, x, y, -0.02f).AddComponent<tk2dTextMesh>();
	}

	/// <summary>
	/// A root camera ten units back, looking at the z=0 plane where the scenes are laid out.
	/// </summary>
	public static Camera camera() {
		GameObject go = obj("camera", null, 0, 0, -10);
		go.AddComponent<tk2dCamera>();
		return go.AddComponent<Camera>();
	}
}
