/*
 * Disables this object's EventTrigger and Image at start, leaving it invisible and unclickable.
 */
using UnityEngine;

public class HideAndBlockClicks : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		this.GetComponent<UnityEngine.EventSystems.EventTrigger>().enabled = false;
		this.GetComponent<UnityEngine.UI.Image>().enabled = false;
	}
}
