/*
 * Kills the player on trigger contact, unless the bully is laughing or the player's vomit is in
 * uncontrollable spewing. It then fires the Laugh trigger on the parent's animator.
 */
using UnityEngine;

public class PunchHitBox : MonoBehaviour {
	public Bully bully;

    private void OnTriggerEnter(Collider c)
    {
        if (c.tag == "Player" && bully.state != Bully.LAUGHING && !c.GetComponent<Hero>().vomit.GetComponent<Vomit>().uncontrollableSpewing)
        {
            if (!c.GetComponent<Hero>().isWearingHelmet)
            {
                // Without a helmet, rotation is unfrozen before the kill so the body is free to
                // rotate.
                c.GetComponent<Hero>().GetComponent<Rigidbody>().freezeRotation = false;
            }
            c.GetComponent<Hero>().kill(true);
            transform.parent.GetComponent<Animator>().SetTrigger("Laugh");
        }
    }
}
