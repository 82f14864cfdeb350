/*
 * Spawns a random kid prefab here each time the timer passes the interval, and sometimes spawns a
 * second one just to the right. Each spawned kid then has separate coin flips for being moved to
 * the foreground and for being mirrored.
 */
using UnityEngine;

public class KiddieGenerator : MonoBehaviour {

	public GameObject[] kiddies;
	/// <summary>
	/// Starts equal to the interval, so the first kid appears on the first frame that adds any
	/// time.
	/// </summary>
	private float timeSinceLastKiddy = 2.5f;
	public float timeToGenerateKiddy = 2.5f;
	
	void Update () {
		timeSinceLastKiddy += Time.deltaTime;

		if(timeSinceLastKiddy > timeToGenerateKiddy)
		{
			timeSinceLastKiddy = 0;
			generateKiddie(0);
			// The integer Random.Range excludes its maximum, so this is a 1 in 5 chance.
			if(Random.Range(0,5) == 2)
			{
				// The float range places the extra kid 1 to 1.4 units right of the first.
				generateKiddie(Random.Range(1,1.4f));
			}
		}
	}

	private void generateKiddie(float xOffset)
	{
		GameObject theKiddie = Instantiate (kiddies [Random.Range (0, kiddies.Length)], transform.position + new Vector3(xOffset,0), Quaternion.identity);
		theKiddie.SetActive (true);
		changeLayer (theKiddie);
	}

	private void changeLayer(GameObject theKiddie)
	{
		// Half of the kids are drawn on the Foreground layer and lowered by 0.282 to 0.382 units.
		if(Random.Range(0,2) == 0)
		{
			theKiddie.GetComponent<SpriteRenderer>().sortingOrder = 5;
			theKiddie.GetComponent<SpriteRenderer>().sortingLayerName = "Foreground";
			theKiddie.transform.position += new Vector3(0,Random.Range(-.382f,-.282f));
		}

		if(Random.Range(0,2) == 0)
		{
			theKiddie.transform.localScale = new Vector3(-theKiddie.transform.localScale.x,theKiddie.transform.localScale.y,theKiddie.transform.localScale.z);
			Transform plus1 = theKiddie.GetComponent<Kid>().Plus1.transform;
			// When the kid is mirrored, the plus-one's parent gets its x scale negated too.
			plus1.parent.localScale = new Vector3(-plus1.parent.localScale.x,plus1.parent.localScale.y,plus1.parent.localScale.z);
		}

	}
}
