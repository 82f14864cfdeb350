/*
 * On activation, awards theAmountToPlus points through the shared score manager and plays its
 * clip. It also tops up the vomit supply when under 3 seconds remain.
 */
using UnityEngine;

public class Plus1or2or3 : MonoBehaviour {

	public AudioClip theAudioToPlay;
	public float multiplier = 1;
	public int theAmountToPlus = 1;

	private ScoreManager scoreManager;
	
	void Start () {
		Vomit vom = GameObject.FindWithTag("vomit").GetComponent<Vomit>();
		if(vom.howManySecondsOfPukeLeft() < 3)
		{
			// Adds 0.25 seconds per point times multiplier; for example, 3 points at multiplier 1
			// give 0.75 seconds.
			vom.addSecondsOfPuke(.25f*theAmountToPlus*multiplier);
		}

		scoreManager = Singleton<BB1Settings>.Instance.scoreManager;
		
		scoreManager.updateScore(theAmountToPlus);

		Singleton<AudioPlayer>.Instance.GetComponent<AudioSource>().PlayOneShot(theAudioToPlay,0.8f);
	}

}
