/*
 * Rocks this object about the z axis while isTwitching is set, and resets it to no rotation
 * otherwise.
 */
using UnityEngine;

public class Neck : MonoBehaviour {

	public bool isTwitching;

	void Update () {
		processHeadTwitch ();
	}

	private void processHeadTwitch()
	{
		if(isTwitching)
		{
			// Swings between -5 and +5 degrees, about 6.4 cycles per second (40 / 2π).
			float angle = 5f * Mathf.Sin(Time.time * 40f);
			transform.rotation = Quaternion.AngleAxis (angle, new Vector3(0,0,1));
		}
		else
		{
			transform.rotation = Quaternion.identity;
		}
	}
}
