using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The player's progress: levels, hearts that come back on game time, coins, stars per level and
/// the sound settings. Kept across scene loads, and the first copy stays.
/// </summary>
public class GameDataController : MonoBehaviour {

	public const int maxHearts = 5;

	public int coins;
	public int heartCost;
	//через сколько секунд восстанавливается одно сердце
	public float heartRestoreInterval;

	public int curLevel {get;set;}
	public int selectedLevel {get;set;}
	public bool newLevelUnlocked {get;set;}
	public bool musicOff {get;set;}
	public bool soundsOff {get;set;}

	private int heartsCount = maxHearts;
	private float nextHeartTime;
	private Dictionary<int,int> levelStars = new Dictionary<int,int>();

	private static GameDataController _instance;
	public static GameDataController instance{
		get{
			return _instance;
		}
	}

	void Awake () {
		if(_instance != null && _instance != this){
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(gameObject);
		curLevel = 1;
	}

	void Update () {
		if(heartsCount < maxHearts && Time.time >= nextHeartTime)
			addHeart(false);
	}

	public TimeSpan timeToNextHeart{
		get{
			return TimeSpan.FromSeconds(Math.Max(0, nextHeartTime - Time.time));
		}
	}

	public int getHeartsCount(){
		return heartsCount;
	}

	public void reduceHeart(){
		if(heartsCount == 0)
			return;
		//отсчет начинается с первого потерянного сердца
		if(heartsCount == maxHearts)
			nextHeartTime = Time.time + heartRestoreInterval;
		heartsCount--;
		updatePanel(true);
	}

	//купленное сердце не сбрасывает отсчет, восстановленное начинает новый
	public void addHeart(bool bought){
		if(heartsCount < maxHearts)
			heartsCount++;
		if(!bought)
			nextHeartTime = Time.time + heartRestoreInterval;
		updatePanel(true);
	}

	public int getCoinsCount(){
		return coins;
	}

	public void addCoins(int count){
		coins += count;
		updatePanel(false);
	}

	public void reduceCoins(int count){
		coins -= count;
		updatePanel(false);
	}

	public int getStarsCountForLevel(int level){
		int stars;
		levelStars.TryGetValue(level, out stars);
		return stars;
	}

	//сохраняем лучший результат
	public void setStarsCountForLevel(int level, int stars){
		levelStars[level] = Math.Max(stars, getStarsCountForLevel(level));
	}

	//сердца обновляют только свою надпись, монеты только свою
	private void updatePanel(bool hearts){
		if(Panel.instance == null)
			return;
		if(hearts)
			Panel.instance.updateHeartsCountLabel();
		else
			Panel.instance.updateCoinsCountLabel();
	}
}
