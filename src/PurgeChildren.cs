/*
 * Destroys every direct child GameObject of this object, along with their own children.
 */
using UnityEngine;

public class PurgeChildren : MonoBehaviour {

	public void purgeChildren () {
		foreach (Transform child in transform) {
			Destroy (child.gameObject);
		}
	}

}
