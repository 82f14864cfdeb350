/*
 * At start, if any of the three earned-unlock flags in PlayerPrefs is 1, fires the animator's
 * NewCharacter trigger once and removes this component.
 */
using UnityEngine;

public class SendToBlinkingIfEarnedNewCharacter : MonoBehaviour {
  // Use this for initialization
  void Start() {
    if (PlayerPrefs.GetInt("DisplayEarnedUnlockedNewGirl") == 1 ||
        PlayerPrefs.GetInt("DisplayEarnedUnlockedThiccBoy") == 1 ||
        PlayerPrefs.GetInt("DisplayEarnedUnlockedFootballkid") == 1) {
      GetComponent<Animator>().SetTrigger("NewCharacter");
      Destroy(this);
    }
  }
}
