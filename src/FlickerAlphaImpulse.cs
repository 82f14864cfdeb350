/*
 * Each time it is enabled, the sprite's alpha pulses between 1 and 0 for numCycles cycles, then
 * alpha is set back to 1 and the component disables itself.
 */
using UnityEngine;

public class FlickerAlphaImpulse : MonoBehaviour {
	/// <summary>
	/// 15/π ≈ 4.77 Hz, so a cycle lasts π/15 ≈ 0.21 s and three cycles about 0.63 s.
	/// </summary>
	float freq = 15.0f / Mathf.PI;
	float startTime;
    public int numCycles = 3;

	// Use this for initialization
	void OnEnable () {
		startTime = Time.time;
        Invoke("deactivateMe", (1 / freq) * numCycles);
	}

    private void deactivateMe() {
        setAlphaTo1();
        enabled = false;
    }
	
	// Update is called once per frame
	void Update () {
		Color col = GetComponent<SpriteRenderer> ().color;
		float elapsedTime = Time.time - startTime;
		// The cosine is 1 at enable time, so alpha starts opaque and reaches 0 mid-cycle.
		col.a = (Mathf.Cos (2 * Mathf.PI * freq * elapsedTime)+1.0f)/2f;
		GetComponent<SpriteRenderer> ().color = col;
	}

	private void setAlphaTo1(){
		Color col = GetComponent<SpriteRenderer> ().color;
		col.a = 1;
		GetComponent<SpriteRenderer> ().color = col;
	}
}
