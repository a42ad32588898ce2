using UnityEngine;

public class vehicleController : MonoBehaviour {

	public float speed;

	// Update is called once per frame
	void Update () {
		// GearManager.gearisIn: 1 drives forward, -1 backs up, 0 stands.
		if(GameManager.instance && GameManager.instance.isPlaying){
			Vector3 position=transform.position;
			position.z+=GearManager.gearisIn*speed*Time.deltaTime;
			transform.position=position;
		}
	}
}
