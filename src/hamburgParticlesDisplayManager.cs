/*
 * On start, puts every child particle renderer on the Ground sorting layer at order -4, so it
 * draws beneath higher-ordered items on that layer.
 */
using UnityEngine;

public class hamburgParticlesDisplayManager : MonoBehaviour {
    void Start()
    {
        ParticleRenderer[] renderers = GetComponentsInChildren<ParticleRenderer>();
        foreach(ParticleRenderer r in renderers)
        {
            r.sortingLayerName = "Ground";
            r.sortingOrder = -4;
        }
    }
	void Update () {
	
	}
}
