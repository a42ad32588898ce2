using UnityEngine;

public class HitDetector : MonoBehaviour {

	GameManager GameM;
	// Use this for initialization
	void Start () {
		GameM=FindObjectOfType<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col){
		// Only colliders tagged "Obstacle" fail the level.
		if(col.transform.tag=="Obstacle"){
			GameM.LevelFailedByCrash();
		}
	}
}
