/*
 * Spawns enemies at this object's position on a timer that tightens as the score rises. The score
 * also decides how much of EnemyPrefabs can be drawn from, so the array's order matters: its last
 * three entries open up at scores 5, 40 and 75. A counter limits basketballs, paper airplanes can
 * be followed by delayed extras, and spawns may get small offsets.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour {

	public GameObject BlackKid1;
	public GameObject[] EnemyPrefabs;

	private float timeSinceLastEnemySpawn;

	public ScoreManager scoreManager;

	/// <summary>
	/// Works as a cooldown: every spawn lowers it by one, and each basketball allowed through
	/// raises it.
	/// </summary>
	public int basketballsInARow;
	private GameObject randomPrefab;

	private const int SCORE_TO_INTRODUCE_CHANCE_OF_2_PAPER_PLANES = 60;
	private const int SCORE_TO_INTRODUCE_CHANCE_OF_3_PAPER_PLANES = 150;
	private const int SCORE_TO_INTRODUCE_BLACK_BULLIES = 75;
	private const int SCORE_TO_INTRODUCE_BASKETBALLS = 40;
	private const int SCORE_TO_INTRODUCE_BULLIES = 5;
	private const int SCORE_TO_DECREASE_ENEMEY_GEN_TIME = 125;

	private const float INIT_TIME_TO_GEN_ENEMY = 1.75f;
	private float timeToGenerateEnemy = INIT_TIME_TO_GEN_ENEMY;

	public void setFirstEnemyPrefab(GameObject firstEnemyPrefab) {
		EnemyPrefabs[0] = firstEnemyPrefab;
	}

	void Start () 
	{
		// Infinity makes the first Update with enemies on spawn at once.
		timeSinceLastEnemySpawn = Mathf.Infinity;
	}
	
	void Update () 
	{
		if (Singleton<BB1Settings>.Instance.turnOffEnemies) {
			return;
		}

		timeSinceLastEnemySpawn += Time.deltaTime;

		float multiplier = 1.0f;

		// Below score 5 the gap is doubled, 1.75 × 2 = 3.5 seconds.
		bool shouldGiveExtraTime = scoreManager.getScore() < SCORE_TO_INTRODUCE_BULLIES;

		if (shouldGiveExtraTime) {
			multiplier = 2.0f;
		} else {
			multiplier = 1.0f;
		}

		int extraScoreToAdjust = scoreManager.getScore() - SCORE_TO_DECREASE_ENEMEY_GEN_TIME;

		if (extraScoreToAdjust >= 0) {
			// From score 125 the gap shrinks 0.002444 s per point: score 200 gives 1.75 − 0.183 ≈
			// 1.567 s, and by 351 it hits the 1.2 s floor. Below 125 the field keeps its current
			// value.
			timeToGenerateEnemy = Mathf.Clamp(INIT_TIME_TO_GEN_ENEMY - (0.002444f * extraScoreToAdjust), 1.2f, INIT_TIME_TO_GEN_ENEMY);
		}

		if (timeSinceLastEnemySpawn > timeToGenerateEnemy * multiplier) {
			
			timeSinceLastEnemySpawn = 0f;

			//Get prefab ready
			if (scoreManager.getScore() < SCORE_TO_INTRODUCE_BULLIES) {
				// The exclusive maximum hides the last three prefabs; with five prefabs, scores
				// under 5 pick index 0 or 1, under 40 up to 2, under 75 up to 3, then all.
				randomPrefab = EnemyPrefabs[Random.Range(0, EnemyPrefabs.Length - 3)];
			} else if (scoreManager.getScore() < SCORE_TO_INTRODUCE_BASKETBALLS) {
				randomPrefab = EnemyPrefabs[Random.Range(0, EnemyPrefabs.Length - 2)];
			} else if (scoreManager.getScore() < SCORE_TO_INTRODUCE_BLACK_BULLIES) {
				randomPrefab = EnemyPrefabs[Random.Range(0, EnemyPrefabs.Length - 1)];
			} else {
				randomPrefab = EnemyPrefabs[Random.Range(0, EnemyPrefabs.Length)];
			}

			//Adjust prefab
			if (randomPrefab.tag == "basketball") {

				// Trace from 0: a basketball raises the counter to 2, the decrement leaves 1; a
				// second gives 3, then 2; a third gives 6, then 5; later basketballs are swapped
				// out until it drops below 3.
				if (basketballsInARow < 3) {

					if (basketballsInARow <= 1) {
						basketballsInARow += 2;
					} else {
						basketballsInARow += 4;
					}

				} else {
					if (scoreManager.getScore() >= SCORE_TO_INTRODUCE_BLACK_BULLIES) {
						int adderForBasketballs = Random.Range(0, 3);

						if (adderForBasketballs == 2) {
							randomPrefab = EnemyPrefabs[3];
						} else if (adderForBasketballs == 1) {
							randomPrefab = EnemyPrefabs[1];
						} else {
							randomPrefab = EnemyPrefabs[0];
						}

					} else {
						int adderForBasketballs = Random.Range(0, 2);

						if (adderForBasketballs == 1) {
							randomPrefab = EnemyPrefabs[1];
						} else {
							randomPrefab = EnemyPrefabs[0];
						}
					}


				}
			}

			if (basketballsInARow >= 1) {
				basketballsInARow --;
			}

			GameObject enemy = Instantiate(randomPrefab);
			enemy.transform.position = transform.position;

			//Optional chance to get extra airplanes
			if (enemy.tag == "airPlane") {
				//Chance of another
				if (scoreManager.getScore() > SCORE_TO_INTRODUCE_CHANCE_OF_2_PAPER_PLANES) {
					// Each attempt spawns a copy of randomPrefab with a 1 in 4 chance; the spawn
					// gap is never under 1.2 s, so randomPrefab is still the airplane when the
					// delay ends.
					Invoke("tryToGenerateExtraPaperAirplane", Random.Range(0.19f, 0.2f));
				}
				
				//Chance of a third airplane
				if (scoreManager.getScore() > SCORE_TO_INTRODUCE_CHANCE_OF_3_PAPER_PLANES) {
					Invoke("tryToGenerateExtraPaperAirplane", Random.Range(0.39f, 0.4f));
				}
			}

			//adjust height
			if(enemy.tag == "Bully2") {
				enemy.transform.position += new Vector3(0f, 0.2f);
			}

			// Half of non-basketball spawns are offset: bullies move slightly down onto the
			// Foreground sorting layer, others get a small random x and downward y jitter.
			if (Random.Range(0, 2) == 0 && enemy.tag != "basketball") {
				
				if (enemy.GetComponent<Bully>()) {
					enemy.transform.position += new Vector3(0f, Random.Range(-0.22f, -0.17f));	
					enemy.GetComponent<SpriteRenderer>().sortingLayerName = "Foreground";
					enemy.GetComponent<SpriteRenderer>().sortingOrder = 4;

				} else {
					enemy.transform.position += new Vector3(Random.Range(-0.15f, 0.15f), Random.Range(0f, -0.15f));
				}
			}

		} 

	}

	private bool tryToGenerateExtraPaperAirplane() {
		if (Random.Range(0, 4) == 0) {
			generateExtraAirplane();
			return true;
		}
		return false;
	}

	private void generateExtraAirplane() {

		GameObject secondAirplane = Instantiate(randomPrefab);
		secondAirplane.transform.position = transform.position;
		secondAirplane.transform.position += new Vector3(0f, Random.Range(-0.2f, 0.4f));

	}
}
