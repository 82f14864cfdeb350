/*
 * Start counts and saves one more play, then sometimes swaps the rate and retry buttons; once
 * rating was clicked, the rate button is removed instead and continue is placed below retry. Every
 * fifth play also sets an interstitial flag when its object is assigned.
 */
using UnityEngine;

public class DarkPattern : MonoBehaviour {
	public GameObject BB_chartboost;
    
    private bool requestedInterstitial; 
    private int numTimesPlayed;

	public SaveLoadManager saveLoadManager;

	public GameObject rateButton;
	public GameObject retryButton;
	public GameObject continueButton;

	// Use this for initialization
	void Start () {
		numTimesPlayed = saveLoadManager.loadNumTimesPlayed ();
		numTimesPlayed++;
		saveLoadManager.saveNumTimesPlayed (numTimesPlayed);

		if (PlayerPrefs.GetInt ("ClickedRate") != RateGameButton.CLICKED_RATE_BUTTON) {
			// Plays 20 and 40 swap; from play 41, Random.Range(0, 19) returns 0 to 18, so the swap
			// has one chance in 19.
			if (numTimesPlayed < 41) {
				if (numTimesPlayed % 20 == 0) {
					swapRateRetryButtonPositions ();
				}
			} else if (Random.Range (0, 19) == 0) {
				swapRateRetryButtonPositions ();
			}
		} else {
			// Continue takes retry's anchored position moved down 3, read before the swap below
			// moves retry.
			continueButton.GetComponent<RectTransform> ().anchoredPosition = retryButton.GetComponent<RectTransform> ().anchoredPosition - new Vector2 (0, 3);
			// Swapping before the rate button is destroyed puts retry in the rate button's place.
			swapRateRetryButtonPositions ();
			Destroy (rateButton);
		}

		if (BB_chartboost && numTimesPlayed % 5 == 0) {
			requestedInterstitial = true;
		}
	}

	private void swapRateRetryButtonPositions(){
		// Returns early if the rate button is missing or already destroyed.
		if (!rateButton) {
			return;
		}
		Vector3 ratePosition = rateButton.transform.position;
		rateButton.transform.position = retryButton.transform.position;
		retryButton.transform.position = ratePosition;
	}

	/// <summary>
	/// Returns false whatever requestedInterstitial holds.
	/// </summary>
	public bool tryToPlayInterstitial(){
		return false;
	}
}
