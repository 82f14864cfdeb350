/*
 * Bobs the title up and down by 0.15 × oscillationHeight around a base point, completing one cycle
 * every π seconds.
 */
using UnityEngine;

public class TitleHoverer : MonoBehaviour {

  private Vector3 initPos;

  private float oscillationHeight = 1f;

  /// <summary>
  /// The shift methods lower the base and shrink the swing; their changes only last if they run
  /// after Start, which overwrites initPos.
  /// </summary>
  public void shiftTitleForiPhone4S() {
    initPos += new Vector3(0, -1);
  }

  public void shiftTitleForiPad() {
    initPos += new Vector3(0, -1.75f);
    // On iPad the swing becomes 0.15 × 0.55 ≈ 0.08 units.
    oscillationHeight = 0.55f;
  }

  public void shiftTitleFor2x3() {
    initPos += new Vector3(0, -0.5f);
    oscillationHeight = 0.75f;
  }

  // Use this for initialization
  void Start() {
    initPos = this.transform.position;
  }

  // Update is called once per frame
  void Update() {
    this.transform.position = initPos + oscillationHeight * new Vector3(0, 0.15f * Mathf.Sin(2 * Time.time));
  }
}
