using UnityEngine;

public class PlayedOnce : MonoBehaviour {

	public bool playedOnce;

	void startedPlaying(){
		if (playedOnce) { //i defaulted it to be false, so when it's instantiated it doesn't destroy itself
			Destroy (gameObject);
		}
		playedOnce = true;
	}
}
