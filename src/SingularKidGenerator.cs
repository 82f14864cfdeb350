/*
 * Spawns one random kiddie prefab from the KiddieGenerator's list at this object's position,
 * randomizes its layer and facing, then destroys this spawner.
 */
using UnityEngine;

public class SingularKidGenerator : MonoBehaviour {
  public KiddieGenerator kiddieGenerator;
  // Use this for initialization
  void Start() {
    // Random.Range with int bounds excludes the upper bound, so every index can be picked; an
    // empty kiddies array makes this index fail.
    GameObject kiddie = Instantiate(kiddieGenerator.kiddies[Random.Range(0, kiddieGenerator.kiddies.Length)], transform.position, Quaternion.identity);
    kiddie.SetActive(true);
    kiddie.transform.parent = null;
    changeLayer(kiddie);
    Destroy(gameObject);
  }

  private void changeLayer(GameObject theKiddie) {
    // Two independent coin flips, since Range(0, 2) yields 0 or 1: half the kids move to the
    // Foreground layer and sit 0.25 to 0.35 units lower, and half are mirrored.
    if (Random.Range(0, 2) == 0) {
      theKiddie.GetComponent<SpriteRenderer>().sortingOrder = 5;
      theKiddie.GetComponent<SpriteRenderer>().sortingLayerName = "Foreground";
      theKiddie.transform.position += new Vector3(0, Random.Range(-0.35f, -0.25f));
    }
    if (Random.Range(0, 2) == 0) {
      theKiddie.transform.localScale = new Vector3(-theKiddie.transform.localScale.x, theKiddie.transform.localScale.y, theKiddie.transform.localScale.z);
      Transform plus1 = theKiddie.GetComponent<Kid>().Plus1.transform;
      // Negates the x scale of the Plus1 object's parent as well.
      plus1.parent.localScale = new Vector3(-plus1.parent.localScale.x, plus1.parent.localScale.y, plus1.parent.localScale.z);
    }
  }
}
