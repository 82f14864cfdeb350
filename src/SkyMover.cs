/*
 * Moves a cloud with parallax and a steady wind, and recycles it to a spawn point once it drifts
 * past a move point.
 */
using UnityEngine;

public class SkyMover : MonoBehaviour {

  public Transform cloudSpawnPoint;
  public Transform cloudMovePoint;

  private Transform cam;

  private float initXCamOffset;

  private float initX;

  private float totalWindXPosShift;

  // Use this for initialization
  void Start() {
    cam = Camera.main.transform;
    initX = transform.position.x;
    initXCamOffset = getXCamOffset();
  }

  // Update is called once per frame
  void Update() {
    float windRate = 0.035f * Time.deltaTime;
    totalWindXPosShift -= windRate;
    initX += windRate;
    initXCamOffset += windRate;
    // Tracing the accumulators: after a total wind shift W, initX + totalWindXPosShift stays at
    // the start x, and the camera term equals 0.75 × (camera distance moved − 2W). So the cloud
    // follows 75% of the camera's motion and drifts left at 1.5 × 0.035 = 0.0525 units per second.
    transform.position = new Vector3(initX + totalWindXPosShift + (getXCamOffset() - initXCamOffset) * .75f, transform.position.y);
    // Past the left limit the cloud jumps to cloudSpawnPoint, and every baseline is reset so the
    // formula restarts from there.
    if (transform.position.x < cloudMovePoint.position.x) {
      transform.position = cloudSpawnPoint.position;
      initX = transform.position.x;
      initXCamOffset = getXCamOffset();
      totalWindXPosShift = 0f;
    }
  }

  private float getXCamOffset() {
    return cam.position.x - initX;
  }
}
