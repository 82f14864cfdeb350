/*
 * When its animation event fires, turns the Image components under each listed button back on and
 * re-enables each listed canvas's raycaster so they take clicks again, then hides this button's
 * grandparent object.
 */
using UnityEngine;

public class ughWeGetItButton : MonoBehaviour {

    public GameObject[] canvases;
    public GameObject[] buttonsToUnhide;

    void ughWeGetItAnimationEvent()
    {
        foreach (GameObject g in buttonsToUnhide)
        {
            // Unset or destroyed entries in the array test false and are skipped.
            if (g)
            {
                foreach (UnityEngine.UI.Image i in g.GetComponentsInChildren<UnityEngine.UI.Image>())
                {
                    i.enabled = true;
                }
            }
        }

        foreach(GameObject g in canvases)
        {
            g.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
        }
        transform.parent.parent.gameObject.SetActive(false);
    }

    void playBleep()
    {
        Singleton<AudioPlayer>.Instance.playBleep();
    }
}
