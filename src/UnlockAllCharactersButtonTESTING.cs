/*
 * Button handlers that unlock all characters through the score manager held by the settings
 * singleton, and play a cheer sound.
 */
using UnityEngine;

public class UnlockAllCharactersButtonTESTING : MonoBehaviour {

    void depress()
    {
        Singleton<BB1Settings>.Instance.scoreManager.unlockAllCharactersFORTESTTTING();
    }

    void playBleep()
    {
        Singleton<AudioPlayer>.Instance.playYeahhh();
    }
}
