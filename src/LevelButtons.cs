/*
 * Fills one level-select button from GameData with its label, best score and star row, and shows
 * either the lock object or the play object.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButtons : MonoBehaviour {

	public GameObject[] stars;
	public GameObject lockObj,playObj;
	public Text levelText,bestScore;
	public int levelNo;
	// Use this for initialization
	void Awake () {
		CheckLock();
	}

	public void CheckLock(){
		levelText.text="LEVEL "+levelNo;
		bestScore.text=string.Empty+GameData.GetLevelBest(levelNo);
		SetStar();
		if(GameData.IsLevelUnlock(levelNo)){
			lockObj.SetActive(false);
			playObj.SetActive(true);
		}else{
			lockObj.SetActive(true);
			playObj.SetActive(false);
		}
	}

	void SetStar(){
		Debug.Log("No Of Star"+GameData.GetCurrentLevelStar(levelNo));
		for(int i=0;i<stars.Length;i++){
			stars[i].SetActive(false);
		}

		// Stars is indexed by star count, so element 0 is the zero-star display, and the stored
		// count must stay below stars.Length.
		stars[GameData.GetCurrentLevelStar(levelNo)].SetActive(true);
	}
	

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
