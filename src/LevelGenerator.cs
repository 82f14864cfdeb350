/*
 * Keeps the background filled: when nothing on the BG layer lies within 20 units to the right, it
 * instantiates a background prefab just right of this object. A small share of spawns use one of
 * four special prefabs.
 */
using UnityEngine;

public class LevelGenerator : MonoBehaviour {

	public GameObject[] BGprefabs;
	public GameObject TrophyCase;
	public GameObject VendingMachines;
	public GameObject SpacePoster;
	public GameObject Bicycle;

	void Update () {
		if(!isBGobjectToTheRight())
        {
			spawnRandomBGobject();
        }
	}

	private RaycastHit2D isBGobjectToTheRight()
    {
		// The ray starts one unit above this object and checks only the BG layer; a result with no
		// hit converts to false.
		return Physics2D.Raycast(transform.position + new Vector3(0,1),new Vector2(1,0),20,1 << LayerMask.NameToLayer("BG"));
    }

	private void spawnRandomBGobject()
	{
		GameObject prefab;
		// The values 26 to 29 each pick a special prefab, a 1 in 60 chance each and 4 in 60
		// together.
		int rand = Random.Range(0,60);
		if(rand == 29)
        {
			prefab = TrophyCase;
        }
		else if(rand == 28)
		{
			prefab = VendingMachines;
		}
		else if (rand == 27)
		{
			prefab = SpacePoster;
		}
		else if(rand == 26)
        {
			prefab = Bicycle;
        }
		else
        {
			prefab = BGprefabs[Random.Range(0,BGprefabs.Length)];

		}
		GameObject bgObject = Instantiate(prefab);
		// Every object is pushed right by half its collider width plus 0.15. The bicycle keeps its
		// prefab y, while the others are raised by half their collider height.
		if(prefab == Bicycle)
        {
			bgObject.transform.position = new Vector3(transform.position.x + bgObject.GetComponent<Collider2D>().bounds.extents.x + .15f, bgObject.transform.position.y);
		}
		else
        {
			bgObject.transform.position = transform.position + new Vector3(bgObject.GetComponent<Collider2D>().bounds.extents.x+.15f,bgObject.GetComponent<Collider2D>().bounds.extents.y);
		}
	}
}
