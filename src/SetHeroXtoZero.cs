using UnityEngine;

public class SetHeroXtoZero : MonoBehaviour {
  void OnCollisionStay(Collision c) {
    // move hero forward if it collides with floor
    if (c.collider.tag == "Player") {
      c.gameObject.GetComponent<Rigidbody>().velocity = new UnityEngine.Vector3(-3f, c.gameObject.GetComponent<Rigidbody>().velocity.y);
    }
  }
}
