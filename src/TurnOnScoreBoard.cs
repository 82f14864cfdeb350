/*
 * When an object tagged Player enters this trigger, fades in the scoreboard through its animator
 * trigger and activates every generator object listed.
 */
using UnityEngine;

public class TurnOnScoreBoard : MonoBehaviour {
    public Animator scoreBoard;
    public GameObject[] generators;

    void OnTriggerEnter(Collider c)
    {
        if (c.tag == "Player")
        {
            scoreBoard.SetTrigger("FadeIn");
            activateGenerators();
        }
    }

    public void activateGenerators()
    {
        foreach (GameObject gen in generators)
        {
            gen.SetActive(true);
        }
    }
}
