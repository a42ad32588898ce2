/*
 * Switches the view by turning on one of driveCam and reviewCam and turning the other off.
 */
using UnityEngine;

public class cam : MonoBehaviour {

	public GameObject driveCam,reviewCam;

	public void OnDriveCam(){
		driveCam.SetActive(true);
		reviewCam.SetActive(false);
	}

	public void OnReviewCam(){
		driveCam.SetActive(false);
		reviewCam.SetActive(true);
	}
}
