using UnityEngine;

public class LevelGenerator : MonoBehaviour {

	public GameObject[] BGprefabs;
	public GameObject TrophyCase;
	public GameObject VendingMachines;
	public GameObject SpacePoster;
	public GameObject Bicycle;

	void Update () {
		bool generate = isBGobjectToTheRight();
		if(!generate)
        {
			spawnRandomBGobject();
        }
	}

	private RaycastHit2D isBGobjectToTheRight()
    {
		return Physics2D.Raycast(transform.position + new Vector3(0,1),new Vector2(1,0),20,1 << LayerMask.NameToLayer("BG"));
    }

	private void spawnRandomBGobject()
	{
		GameObject obj;
		int rand = Random.Range(0,60);
		if(rand == 29)
        {
			obj = TrophyCase;
        }
		else if(rand == 28)
		{
			obj = VendingMachines;
		}
		else if (rand == 27)
		{
			obj = SpacePoster;
		}
		else if(rand == 26)
        {
			obj = Bicycle;
        }
		else
        {
			obj = BGprefabs[Random.Range(0,BGprefabs.Length)];

		}
		GameObject kiddo = Instantiate(obj);
		if(obj == Bicycle)
        {
			kiddo.transform.position = new Vector3(transform.position.x + kiddo.GetComponent<Collider2D>().bounds.extents.x + .15f, kiddo.transform.position.y);
		}
		else
        {
			kiddo.transform.position = transform.position + new Vector3(kiddo.GetComponent<Collider2D>().bounds.extents.x+.15f,kiddo.GetComponent<Collider2D>().bounds.extents.y);
		}
	}
}
