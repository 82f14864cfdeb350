/*
 * At Start, removes the assigned object on every platform other than the iPhone player.
 */
using UnityEngine;

public class DestroyIfNotiOS : MonoBehaviour {

	public GameObject thingToDestroy;

	// Use this for initialization
	void Start () {
		if (Application.platform != RuntimePlatform.IPhonePlayer) {
			Destroy (thingToDestroy);
		}
	}
}
