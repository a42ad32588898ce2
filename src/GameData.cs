using UnityEngine;

/// <summary>
/// The saved game: coins, chosen level and vehicle, where the menu was left from, and per level
/// and vehicle the unlocks, stars and best. Level 1 and vehicle 1 are always open.
/// </summary>
public static class GameData {

	public static int GetCoins(){
		return PlayerPrefs.GetInt("Coins");
	}

	public static void SetCoins(int coins){
		PlayerPrefs.SetInt("Coins",coins);
	}

	public static int GetLevel(){
		return PlayerPrefs.GetInt("Level",1);
	}

	public static void SetLevel(int levelNo){
		PlayerPrefs.SetInt("Level",levelNo);
	}

	public static int GetVehicleNo(){
		return PlayerPrefs.GetInt("VehicleNo",1);
	}

	public static void SetVehicleNo(int vehicleNo){
		PlayerPrefs.SetInt("VehicleNo",vehicleNo);
	}

	public static string GetComeFrom(){
		return PlayerPrefs.GetString("ComeFrom");
	}

	public static void SetComeFrom(string comeFrom){
		PlayerPrefs.SetString("ComeFrom",comeFrom);
	}

	public static bool IsLevelUnlock(int levelNo){
		return levelNo==1 || PlayerPrefs.GetInt("LevelUnlock"+levelNo)==1;
	}

	public static void UnlockLevel(int levelNo){
		PlayerPrefs.SetInt("LevelUnlock"+levelNo,1);
	}

	public static bool IsVehicleUnlock(int vehicleNo){
		return vehicleNo==1 || PlayerPrefs.GetInt("VehicleUnlock"+vehicleNo)==1;
	}

	public static void UnLockVehicle(int vehicleNo){
		PlayerPrefs.SetInt("VehicleUnlock"+vehicleNo,1);
	}

	/// <summary>
	/// Stars from 0 to 3; LevelButtons uses the count as an index into its star objects.
	/// </summary>
	public static int GetCurrentLevelStar(int levelNo){
		return PlayerPrefs.GetInt("LevelStar"+levelNo);
	}

	public static void SetCurrentLevelStar(int levelNo,int stars){
		PlayerPrefs.SetInt("LevelStar"+levelNo,stars);
	}

	/// <summary>
	/// The fewest whole seconds the level took; 0 means never completed.
	/// </summary>
	public static int GetLevelBest(int levelNo){
		return PlayerPrefs.GetInt("LevelBest"+levelNo);
	}

	public static void SetLevelBest(int levelNo,int seconds){
		PlayerPrefs.SetInt("LevelBest"+levelNo,seconds);
	}
}
