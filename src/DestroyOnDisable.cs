/*
 * Destroys the whole game object as soon as this component is disabled.
 */
using UnityEngine;

public class DestroyOnDisable : MonoBehaviour {
    private void OnDisable() {
        Destroy(gameObject);
    }
}
