using UnityEngine;

public class TurnOnCollidersAfterTime : MonoBehaviour {
    //design
    public Collider[] colliders;
    [SerializeField] float timeToTurnOn = 1f;

    //implementation variables
    float initTime = float.PositiveInfinity;

    void Start()
    {
        initTime = Time.time; //so there's no conflicts. only starts timer when this level/script has loaded.
    }

	void Update () {
        if (Time.time - initTime > timeToTurnOn)
        {
            turnOnColliders();
        }
    }

    void turnOnColliders()
    {
        foreach (Collider c in colliders)
        {
            c.gameObject.SetActive(true);
        }
        //Destroy the script so it can't be run again and mess things up after it already did its thing
        Destroy(this);
    }
}
