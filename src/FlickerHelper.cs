using UnityEngine;

public class FlickerHelper : MonoBehaviour {

	public UnityEngine.UI.Text mainFlicker;
	public ScoreManager scoreManager;

	// Update is called once per frame
	void Update () {
		if (scoreManager.newHighScore) {
			GetComponent<UnityEngine.UI.Text> ().enabled = mainFlicker.enabled;
		}
	}
}
