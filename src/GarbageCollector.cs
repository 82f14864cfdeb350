/*
 * Destroys its own object once it is more than 10 units behind the hero, which it finds through
 * the main camera's CameraController.
 */
using UnityEngine;

public class GarbageCollector : MonoBehaviour {

	private CameraController cam;
	
	// Use this for initialization
	void Start () {
		cam = Camera.main.GetComponent<CameraController>();
	}
	
	// Update is called once per frame
	void Update () {
		if((this.transform.position - cam.hero.transform.position).x < -10)
		{
			Object.Destroy(this.gameObject);
		}
	}
}
