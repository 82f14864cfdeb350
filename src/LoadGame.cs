using UnityEngine;

public class LoadGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Level1");
	}
}
