/*
 * Each time the U key is pressed, asks Unity to unload assets that nothing references anymore.
 */
using UnityEngine;

public class UnloadUnusedAssets : MonoBehaviour {
	void Update () {
        if (Input.GetKeyDown(KeyCode.U))
        {
            Resources.UnloadUnusedAssets();
        }
	}
}
