using UnityEngine;

public class carCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any trigger contact ends the run. It also resets the frame counter for the next run.
	/// </summary>
	void OnTriggerEnter(Collider other){
		moveCar.isGameRunning = false;
		moveCar.frameCount = 0;
		moveCar.isGameOver = true;


		}
}
