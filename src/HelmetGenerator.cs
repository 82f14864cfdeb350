/*
 * Spawns helmet power-ups above this object as the score rises: the first at 15 points, the second
 * 27 points after that, then one every 30 points. While the hero wears a helmet, the next spawn
 * keeps moving to 30 points past the current score. setHero must run before the first Update,
 * which reads the hero each frame.
 */
using UnityEngine;

public class HelmetGenerator : MonoBehaviour {

	bool hasGenerated1stHelmet;
	bool hasGenerated2ndHelmet;

	public ScoreManager vomitScore;

	Hero hero;
	public GameObject HelmetPowerUp;
	public float extraHeight = 0.3f; //half of Hero height

	const int pointWidthToGenerateNextHelmet = 30;
	int nextPointLevelToGenerateHelmet = pointWidthToGenerateNextHelmet;

	int pointsToGenerateFirstHelmet = 15;
	int pointsToGenerate2ndHelmet = 42;


	public void setHero(Hero selectedHero){
		hero = selectedHero;
	}

	// Use this for initialization
	void Start () {
		// Start sets the later spawns' threshold to 72 (42 + 30).
		nextPointLevelToGenerateHelmet = pointsToGenerate2ndHelmet + pointWidthToGenerateNextHelmet;
	}

	// Update is called once per frame
	void Update () {
		// While a helmet is worn, nothing spawns and the first and second checks wait; taking it
		// off leaves the next spawn 30 points ahead.
		if (hero.isWearingHelmet) {
			nextPointLevelToGenerateHelmet = vomitScore.getScore () + pointWidthToGenerateNextHelmet;
			return;
		}

		// E.g. first spawn at score 16: gap 42 − 15 = 27, so the second is due at 43.
		if (!hasGenerated1stHelmet && vomitScore.getScore () >= pointsToGenerateFirstHelmet) { //generate first helmet a bit early, so it isn't on top of a spike
			int differenceInPoints = pointsToGenerate2ndHelmet - pointsToGenerateFirstHelmet;
			pointsToGenerate2ndHelmet = vomitScore.getScore () + differenceInPoints;
			hasGenerated1stHelmet = true;
			generateHelmet ();
		} else if (!hasGenerated2ndHelmet && vomitScore.getScore () >= pointsToGenerate2ndHelmet) {
			// E.g. second at 43 sets the next at 73.
			nextPointLevelToGenerateHelmet = vomitScore.getScore () + pointWidthToGenerateNextHelmet;
			hasGenerated2ndHelmet = true;
			generateHelmet ();
		} else if (vomitScore.getScore () >= nextPointLevelToGenerateHelmet) {
			// Stepping from the old target rather than the score keeps a 30-point grid; a score
			// jump past several steps yields one helmet per frame.
			nextPointLevelToGenerateHelmet = nextPointLevelToGenerateHelmet + pointWidthToGenerateNextHelmet;
			generateHelmet ();
		}
	}

	void generateHelmet(){
		// Placed extraHeight above this object and activated explicitly, so an inactive template
		// still gives an active helmet.
		GameObject helmet = Instantiate (HelmetPowerUp, transform.position + Vector3.up * extraHeight, Quaternion.identity);
		helmet.SetActive (true);
	}
}
