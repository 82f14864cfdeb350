/*
 * Shows at most one unlock banner, based on flags read from the ScoreManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowEarnedCharacterUnlockBanner : MonoBehaviour {
  public GameObject newGirlBanner;
  public GameObject bigBoyBanner;
  public GameObject ballBreakerBanner;
  public ScoreManager scoreManager;

  public void showEarnedBanners() {
    // Checked in priority order: ball breaker, then big boy, then new girl; if several flags are
    // set, only the first is shown.
    if (scoreManager.shouldPlayUnlockedFootballKidBanner) {
      ballBreakerBanner.SetActive(true);
    } else if (scoreManager.shouldPlayUnlockedFatKidBanner) {
      bigBoyBanner.SetActive(true);
    } else if (scoreManager.shouldPlayUnlockedNewGirlBanner) {
      newGirlBanner.SetActive(true);
    }
  }

  public void hideAllBanners() {
    ballBreakerBanner.SetActive(false);
    bigBoyBanner.SetActive(false);
    newGirlBanner.SetActive(false);
  }
}
