/*
 * Shakes two groups of Shake components at once, each group with its own amplitude multiplier.
 */
using UnityEngine;

public class StomachShaker : MonoBehaviour {

  public Shake[] thingsToShake;
  public Shake[] stomachThingsToShake;

  public float ampStomachToShake;
  public float amplitudeThingsToShake = 1f;

  public void shakeTheStomach() {
    foreach (Shake thingToShake in thingsToShake) {
      thingToShake.shake(amplitudeThingsToShake);
    }
    foreach (Shake stomachThingToShake in stomachThingsToShake) {
      stomachThingToShake.shake(ampStomachToShake);
    }
  }
}
