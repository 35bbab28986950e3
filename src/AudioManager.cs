using UnityEngine;

/// <summary>
/// Music and the star sound; kept across scene loads, and the first copy stays.
/// </summary>
public class AudioManager : MonoBehaviour {

	public AudioSource music;
	public AudioSource starSound;

	private static AudioManager _instance;
	public static AudioManager instance{
		get{
			return _instance;
		}
	}

	void Awake () {
		//главное меню загружается снова - вторая копия не нужна
		if(_instance != null && _instance != this){
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
		playMainMenuTheme();
	}

	public void playMainMenuTheme(){
		music.Play();
	}

	public void playStarAchivied(){
		starSound.Play();
	}

	public void turnOffMusic(bool off){
		music.mute = off;
	}

	public void turnSounsOff(bool off){
		starSound.mute = off;
	}
}
