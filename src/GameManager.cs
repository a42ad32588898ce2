using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

	public static GameManager instance;
	/// <summary>
	/// Indexed by level number and vehicle number; index 0 is not used.
	/// </summary>
	public GameObject[] _levels,_vehicles,_vehicleDestructors;
	public GameObject levelCompletePanel,levelFailedPanel;
	/// <summary>
	/// True from StartGame until the level is complete or failed; the vehicle drives only then.
	/// </summary>
	public bool isPlaying;
	bool isOver;
	float startTime;
	HashSet<string> parkedParts=new HashSet<string>();

	void Awake () {
		instance=this;
	}

	// Use this for initialization
	void Start () {
		int levelNo=GameData.GetLevel();
		for(int i=1;i<_levels.Length;i++){
			_levels[i].SetActive(i==levelNo);
		}
		Instantiate(_vehicles[GameData.GetVehicleNo()]);
	}

	public void StartGame(){
		startTime=Time.time;
		isPlaying=true;
	}

	public void OnPark(string message){
		parkedParts.Add(message);
	}

	public void OnNotPark(string message){
		parkedParts.Remove(message);
	}

	/// <summary>
	/// The level is complete when every active ParkingController's part is parked. It may come
	/// again after the level is over; then it changes nothing.
	/// </summary>
	public void OnParkGear(){
		if(isOver)
			return;
		foreach(ParkingController parking in FindObjectsOfType<ParkingController>()){
			if(!parkedParts.Contains(parking.message))
				return;
		}
		EndLevel();
		int levelNo=GameData.GetLevel();
		int seconds=(int)(Time.time-startTime);
		int stars=seconds<=30 ? 3 : seconds<=60 ? 2 : 1;
		if(stars>GameData.GetCurrentLevelStar(levelNo))
			GameData.SetCurrentLevelStar(levelNo,stars);
		if(GameData.GetLevelBest(levelNo)==0 || seconds<GameData.GetLevelBest(levelNo))
			GameData.SetLevelBest(levelNo,seconds);
		GameData.UnlockLevel(levelNo+1);
		levelCompletePanel.SetActive(true);
	}

	public void LevelFailedByCrash(){
		if(isOver)
			return;
		EndLevel();
		levelFailedPanel.SetActive(true);
	}

	void EndLevel(){
		isOver=true;
		isPlaying=false;
	}

	public void CallBackVideo(){
		GameData.SetCoins(GameData.GetCoins()+JUnityAds.instance.rewardQty);
	}

	public void OnHome(){
		GameData.SetComeFrom("Com");
		SceneManager.LoadScene("Menu");
	}
}
