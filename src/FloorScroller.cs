/*
 * Loops the floor tiles under the hero. When a tile's centre falls more than 10 units behind the
 * hero, it jumps forward three tile widths; when it sits beyond that three-width window, it jumps
 * back. setHero must run before Update, since it sets the hero and the shared floor sprite.
 */
using UnityEngine;

public class FloorScroller : MonoBehaviour 
{
	private GameObject hero;
	public GameObject[] floors;
	
	// Update is called once per frame
	void Update ()
	{
		foreach(var floor in floors)
		{
			if(floor.GetComponent<Collider2D>().bounds.center.x < hero.transform.position.x - 10)
			{
				// For example, with width 8 and a centre at hero.x − 11, the tile moves 24 units
				// forward.
				floor.transform.position += new Vector3(floor.GetComponent<Collider2D>().bounds.size.x * 3, 0);
			}
			else if(floor.GetComponent<Collider2D>().bounds.center.x > hero.transform.position.x - 10 + floor.GetComponent<Collider2D>().bounds.size.x * 3)
			{
				floor.transform.position -= new Vector3(floor.GetComponent<Collider2D>().bounds.size.x * 3, 0);
			}
		}
	}

	public void setHero(Hero h)
	{
		hero = h.gameObject;
		setFloorSprite(h.floorSprite);
	}
	
	private void setFloorSprite(Sprite s)
	{
		foreach(var floor in floors)
		{
			floor.GetComponent<SpriteRenderer>().sprite = s;
		}
	}
}
