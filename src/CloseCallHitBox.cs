using UnityEngine;

public class CloseCallHitBox : MonoBehaviour {

	public GameObject plus1;

	GameObject hero;
	// Use this for initialization
	void Start () {
		hero = GameObject.FindWithTag ("Player");
	}

	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.identity;
	}

	void OnTriggerEnter(Collider c){
		if (c.tag == "Player") {
			if (!hero.GetComponent<Hero> ().isHeroDead()) {
				plus1.SetActive (true);
			}
		}
	}
}
