using UnityEngine;

/// <summary>
/// The board. Of it, only the end of a won level is here: the board's own logic is not part of
/// these scripts.
/// </summary>
public class MatrixController : MonoBehaviour {

	private static MatrixController _instance;
	public static MatrixController instance{
		get{
			return _instance;
		}
	}

	void Awake () {
		_instance = this;
	}

	//уровень пройден: сохраняем звезды, открываем следующий уровень, если его файл есть
	public void setLevelFinished(){
		GameDataController data = GameDataController.instance;
		data.setStarsCountForLevel(data.selectedLevel, UpperPanelController.instance.previewStarsCount);
		if(data.selectedLevel == data.curLevel && Resources.Load("Levels/level_" + (data.curLevel + 1)) != null){
			data.curLevel++;
			data.newLevelUnlocked = true;
		}
		DialogsController.instance.showLevelCompletedDialog();
	}
}
