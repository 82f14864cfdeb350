/*
 * Makes the sprite fully opaque while keeping its RGB color.
 */
using UnityEngine;

public class SetAlphaTo1 : MonoBehaviour {
  public void setAlphaTo1() {
    Color c = GetComponent<SpriteRenderer>().color;
    c.a = 1.0f;
    GetComponent<SpriteRenderer>().color = c;
  }
}
