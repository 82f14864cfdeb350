using UnityEngine;

public class ParentScoreFollower : MonoBehaviour {

	public UnityEngine.UI.Text parentText;

	// Update is called once per frame
	void Update () {
		GetComponent<UnityEngine.UI.Text> ().text = parentText.text;
	}
}
