/*
 * Recycles a row of background tiles around the hero: a tile whose collider center falls more than
 * 10 units behind the hero jumps forward three tile widths, and one too far ahead jumps back.
 */
using UnityEngine;

public class BGscroller : MonoBehaviour 
{
	[HideInInspector]
	public GameObject hero;

	public GameObject[] bgs;


	// Update is called once per frame
	void Update () 
	{
		foreach(GameObject bg in bgs)
		{
			if(bg.GetComponent<Collider2D>().bounds.center.x < hero.transform.position.x - 10)
			{
				bg.transform.position += new Vector3(bg.GetComponent<Collider2D>().bounds.size.x * 3, 0f);
			}
			else if (bg.GetComponent<Collider2D>().bounds.center.x > hero.transform.position.x - 10 + bg.GetComponent<Collider2D>().bounds.size.x * 3)
			{
				bg.transform.position -= new Vector3(bg.GetComponent<Collider2D>().bounds.size.x * 3, 0f);
			}
		}
	}
}
