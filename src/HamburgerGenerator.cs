/*
 * Spawns an active copy of the Hamburger template, raised by yOffset above this object, each time
 * the accumulated frame time passes timeToGenerateHamburger.
 */
using UnityEngine;


public class HamburgerGenerator : MonoBehaviour
{
	public GameObject Hamburger;
	private float timeSinceLastHamburger = 0f;
	public float timeToGenerateHamburger;

	public float yOffset;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		timeSinceLastHamburger += Time.deltaTime;
		if(timeSinceLastHamburger > timeToGenerateHamburger)
		{
			// Resetting to zero drops any overshoot past the interval.
			timeSinceLastHamburger = 0f;
			GameObject hamburger = GameObject.Instantiate(Hamburger, this.transform.position + yOffset * Vector3.up, Quaternion.identity);
			hamburger.SetActive(true);
		}
	}
}
