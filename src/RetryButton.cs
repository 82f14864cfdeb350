/*
 * Retries in steps driven by the button's sound. An animation event sets pressedRetry, and Update
 * waits until the clip is past 0.65 seconds or not playing. It then waits until playback has
 * stopped before loading Level1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RetryButton : MonoBehaviour
{
    private bool loadLevel1;
    private bool pressedRetry;
    private bool startRetry;
    public DarkPattern darkPattern;

    void Awake()
    {


    }

    void retryAnimationEvent()
    {
        pressedRetry = true;

    }

    void restartGameAndCheckForAd()
    {
        loadLevel1 = true;



    }


    void Update()
    {
        if (pressedRetry)
        {
            // The isPlaying check covers a clip that ended, or never started, before reaching 0.65
            // seconds.
            if (GetComponent<AudioSource>().time > .65f || !GetComponent<AudioSource>().isPlaying)
            {
                pressedRetry = false;
                startRetry = true;
                restartGameAndCheckForAd();
            }
        }

        if (startRetry)
        {
            if (loadLevel1)
            {
                // The scene loads only after the clip stops, so the sound is not cut off by the
                // scene change.
                if (!GetComponent<AudioSource>().isPlaying)
                {
                    startRetry = false;
                    SceneManager.LoadScene("Level1");
                }
            }
        }
    }
}
