/*
 * Turns a tap into the start of a run. After a continue, any click resumes at once. Otherwise, the
 * first click that lands off both menu buttons while neither menu canvas is open loads the score
 * and fades the buttons. A second later it tears down the start screen and the heroes not chosen.
 */
using UnityEngine;

public class TapToStartGame : MonoBehaviour {
  public GameObject howToPlayButton;
  public GameObject characterSelectButton;
  public GameObject howToPlayCanvas;
  public GameObject characterSelectCanvas;

  public Hero hero;
  public SetCharacter setChar;
  public GameObject charSelectCanvas;
  public GameObject fatKidHiddenIAPbutton;
  public GameObject ballbreakerHiddenIAPbutton;

  public TurnOnScoreBoard turnOnScoreBoard;

  void Update() {
    // A continued run skips the menu checks and restarts the generators directly.
    if (hero.usedContinue) {
      if (Input.GetMouseButtonDown(0)) {
        hero.tappedToStart = true;
        gameObject.SetActive(false);
        turnOnScoreBoard.activateGenerators();
      }
    } else {
      if (Input.GetMouseButtonDown(0)) {
        bool containsmouseHowToPlayButton = RectTransformUtility.RectangleContainsScreenPoint(
              howToPlayButton.GetComponent<RectTransform>(),
              Input.mousePosition,
              Camera.main);
        bool containsmouseCharacterSelectButton = RectTransformUtility.RectangleContainsScreenPoint(
             characterSelectButton.GetComponent<RectTransform>(),
             Input.mousePosition,
             Camera.main);
        bool mouseOnButton = (containsmouseHowToPlayButton || containsmouseCharacterSelectButton);
        // hero.tappedToStart blocks repeated starts during the one-second wait before teardown.
        if (!mouseOnButton && !howToPlayCanvas.activeSelf && !characterSelectCanvas.activeSelf && !hero.tappedToStart) {
          Singleton<BB1Settings>.Instance.scoreManager.loadScore();
          hero.tappedToStart = true;
          howToPlayButton.GetComponent<Animator>().SetTrigger("FadeOut");
          characterSelectButton.GetComponent<Animator>().SetTrigger("FadeOut");
          // Invoke finds the method by its name string, so renaming destroyAllStartGameObjects
          // breaks this call without a compile error; the delay gives the FadeOut triggers time to
          // play.
          Invoke("destroyAllStartGameObjects", 1f);
        }
      }
    }
  }

  /// <summary>
  /// Runs once after the delay; deactivating this object ends its Update polling, and SetCharacter
  /// keeps only the active hero.
  /// </summary>
  private void destroyAllStartGameObjects() {
    Destroy(characterSelectButton);
    Destroy(howToPlayCanvas);
    gameObject.SetActive(false);
    Destroy(howToPlayButton);
    setChar.deleteInactiveCharacters();
    Destroy(charSelectCanvas);
    Destroy(fatKidHiddenIAPbutton);
    Destroy(ballbreakerHiddenIAPbutton);
  }
}
