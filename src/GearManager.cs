/*
 * Drives an on-screen gear lever between reverse (R), drive (D) and park (P) by tweening gearObj
 * to marker objects with iTween. It publishes the gear in the static gearisIn (1 drive, -1
 * reverse, 0 park) for other scripts to read. D is the hub: P and D switch directly, while moves
 * between D and R pass through pointBtw, whose onComplete callback finishes the shift. Shifts
 * between P and R chain by calling the public handler again once the first tween ends.
 */
using UnityEngine;

public class GearManager : MonoBehaviour {

	public GameObject gearObj,pointR,pointD,pointP,pointBtw;
	public static int gearisIn=1;
	GameManager GameM;
	/// <summary>
	/// During a tween to pointBtw this still holds the old gear; only the onComplete callback
	/// updates it.
	/// </summary>
	private string currentPoint="D";
	cam _VechicleCam;
	
	// Use this for initialization
	void Start () {
		_VechicleCam=FindObjectOfType<cam>();
		GameM=FindObjectOfType<GameManager>();
		gearisIn=1;
		_VechicleCam.OnDriveCam();
	}
	
	public void OnReverse(){
		OnClick();
		if(currentPoint=="D"){
			iTween.MoveTo (gearObj.gameObject, iTween.Hash("x",pointBtw.transform.localPosition.x,"y", pointBtw.transform.localPosition.y, "islocal",true, "time",0.15f, "delay",0.0f, "easetype", "bounce","onComplete","FromBtnToR","oncompletetarget", this.gameObject));
		}else if(currentPoint=="P"){
			// From P it moves to D first, and the onComplete calls OnReverse again, which now sees
			// "D" and goes on through pointBtw to R, playing the click a second time.
			iTween.MoveTo (gearObj.gameObject, iTween.Hash("x",pointD.transform.localPosition.x,"y", pointD.transform.localPosition.y, "islocal",true, "time",0.15f, "delay",0.0f, "easetype", "bounce","onComplete","OnReverse","oncompletetarget", this.gameObject));
			currentPoint="D";
		}
	}


	public void OnDrive(){
		OnClick();
		if(currentPoint=="P"){
			iTween.MoveTo (gearObj.gameObject, iTween.Hash("x",pointD.transform.localPosition.x,"y", pointD.transform.localPosition.y, "islocal",true, "time",0.15f, "delay",0.0f, "easetype", "bounce"));
			currentPoint="D";
			gearisIn=1;
			_VechicleCam.OnDriveCam();
		}else if(currentPoint=="R"){
			iTween.MoveTo (gearObj.gameObject, iTween.Hash("x",pointBtw.transform.localPosition.x,"y", pointBtw.transform.localPosition.y, "islocal",true, "time",0.15f, "delay",0.0f, "easetype", "bounce","onComplete","FromBtnToD","oncompletetarget", this.gameObject));
		}
	}

	public void OnParkPadal(){
		OnClick();
		if(currentPoint=="D"){
			iTween.MoveTo (gearObj.gameObject, iTween.Hash("x",pointP.transform.localPosition.x,"y", pointP.transform.localPosition.y, "islocal",true, "time",0.15f, "delay",0.0f, "easetype", "bounce"));
			currentPoint="P";
			gearisIn=0;
			GameM.OnParkGear();
		}else if(currentPoint=="R"){
			iTween.MoveTo (gearObj.gameObject, iTween.Hash("x",pointBtw.transform.localPosition.x,"y", pointBtw.transform.localPosition.y, "islocal",true, "time",0.15f, "delay",0.0f, "easetype", "bounce","onComplete","FromBtnToDForP","oncompletetarget", this.gameObject));
		}
		
	}

	void FromBtnToR(){
		Debug.Log("Btn to R");
		iTween.MoveTo (gearObj.gameObject, iTween.Hash("x",pointR.transform.localPosition.x,"y", pointR.transform.localPosition.y, "islocal",true, "time",0.15f, "delay",0.0f, "easetype", "bounce"));
		currentPoint="R";
		_VechicleCam.OnReviewCam();
		gearisIn=-1;
		
	}

	void FromBtnToD(){
		Debug.Log("Btn to R");
		iTween.MoveTo (gearObj.gameObject, iTween.Hash("x",pointD.transform.localPosition.x,"y", pointD.transform.localPosition.y, "islocal",true, "time",0.15f, "delay",0.0f, "easetype", "bounce"));
		currentPoint="D";
		gearisIn=1;
		_VechicleCam.OnDriveCam();
	}
	void FromBtnToDForP(){
		Debug.Log("Btn to R");
		// This is the second leg of an R-to-P shift: after landing in D, OnParkPadal runs again
		// and takes its D branch to reach P.
		iTween.MoveTo (gearObj.gameObject, iTween.Hash("x",pointD.transform.localPosition.x,"y", pointD.transform.localPosition.y, "islocal",true, "time",0.15f, "delay",0.0f, "easetype", "bounce","onComplete","OnParkPadal","oncompletetarget", this.gameObject));
		currentPoint="D";
		gearisIn=1;
	}
	
	void OnClick(){
		GameObject obj=Instantiate (Resources.Load ("ButtonClick")) as GameObject;
		obj.transform.position=Camera.main.transform.position;
		// The click object is kept across scene loads and is not destroyed here.
		DontDestroyOnLoad(obj);
	}
}
