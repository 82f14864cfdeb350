/*
 * Handles a press on a locked character button. It hides the QB and fat kid purchase buttons and
 * shows this character's own purchase button if one is set. It hides the confirm button, slides
 * the shared arrow over this button and switches the highlight to this button's glow and text.
 * Before that, any other active sibling character button whose Animator is in its Selected state
 * gets a Deselect trigger.
 */
using UnityEngine;

public class UnlockCharacterButton : MonoBehaviour {
    public RectTransform theArrow;
    public GameObject glowAndTextParent, glowAndText;
    public GameObject unityIAP_CharacterBuyButton;
    public GameObject unityIAP_QBBuyButton;
    public GameObject unityIAP_FatKidBuyButton;
    public ConfirmCharacterSelectButton confirmCharacterSelectButton;
    public Transform regCharacterBtnParent;

    void depress()
    {
        hideBuyButtons();
        if (unityIAP_CharacterBuyButton != null) //looks like Qb and fat kid don't have this button
        {
            unityIAP_CharacterBuyButton.SetActive(true);
        }
        confirmCharacterSelectButton.gameObject.SetActive(false);
        moveArrowOverKid();
        activateGlowAndText();
    }

    void hideBuyButtons()
    {
        if (unityIAP_QBBuyButton != null)
        {
            unityIAP_QBBuyButton.SetActive(false);
        }
        if (unityIAP_FatKidBuyButton != null)
        {
            unityIAP_FatKidBuyButton.SetActive(false);
        }
    }

    void moveArrowOverKid()
    {
        // The arrow sits 13 units left of this button's anchored x and keeps its own y; a button
        // at x=200 puts the arrow at x=187.
        theArrow.anchoredPosition = new Vector2(GetComponent<RectTransform>().anchoredPosition.x - 13, theArrow.anchoredPosition.y);
    }

    void activateGlowAndText()
    {
        foreach(Transform characterButton in regCharacterBtnParent)
        {
            if(characterButton != transform && characterButton.gameObject.activeSelf)
            {
                if (characterButton.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Selected")) 
                {
                    characterButton.GetComponent<Animator>().SetTrigger("Deselect");
                }
            }
        }
        // Only one glow-and-text child stays visible, since every child under the parent is hidden
        // before this one is shown.
        foreach(Transform child in glowAndTextParent.transform)
        {
            child.gameObject.SetActive(false);
        }
        glowAndText.SetActive(true);
    }

    void playBleep()
    {
        Singleton<AudioPlayer>.Instance.playLockedSound();
    }
}
