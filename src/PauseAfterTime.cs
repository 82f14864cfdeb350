using UnityEngine;


public class PauseAfterTime : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (Time.time > 1) {
			Time.timeScale = 0;
		}
	}
}
