/*
 * With even odds, swaps this UI element's anchored position with whoToSwitch's at start, then
 * removes the component.
 */
using UnityEngine;

public class SwitchMyPositionWith : MonoBehaviour {
  public RectTransform whoToSwitch;
  void Start() {
    if (Random.Range(0, 2) == 0) {
      // swap positions
      Vector2 pos1 = whoToSwitch.anchoredPosition;
      Vector2 pos2 = GetComponent<RectTransform>().anchoredPosition;
      GetComponent<RectTransform>().anchoredPosition = pos1;
      whoToSwitch.GetComponent<RectTransform>().anchoredPosition = pos2;
    }
    Destroy(this);
  }
}
