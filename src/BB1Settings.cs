/*
 * Single shared holder of scene references, debug switches and a score multiplier, reached through
 * Singleton.
 */
using UnityEngine;

public class BB1Settings : Singleton<BB1Settings> {

	public KiddieGenerator kiddieGenerator;
	public ScoreManager scoreManager;
	public Hero selectedHero;

	public bool turnOffEnemies;
	public bool bypassVideoAd;

	public int scoreMultiplier = 1;

}
