/*
 * Activates thingToTurnOn when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class TurnMeOn : MonoBehaviour {
  public GameObject thingToTurnOn;
  void OnTriggerEnter(Collider c) {
    if (c.tag == "Player") {
      thingToTurnOn.SetActive(true);
    }
  }
}
