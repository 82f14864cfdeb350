/*
 * Public hook that destroys this whole game object when called.
 */
using UnityEngine;

public class DestroyMe : MonoBehaviour {

	public void destroyMe(){
		Destroy (gameObject);
    }
}
