using UnityEngine;

/// <summary>
/// Build settings set in the scene; kept across scene loads.
/// </summary>
public class ProjectSettings : MonoBehaviour {

	public bool isEditor;
	public bool isAmazon;

	private static ProjectSettings _instance;
	public static ProjectSettings instance{
		get{
			return _instance;
		}
	}

	void Awake () {
		_instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
