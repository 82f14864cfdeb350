/*
 * Keeps the running score, scaled by a global multiplier, and shows it on this object's Text. It
 * saves a new top score as soon as the old one is passed. Each update also checks three score
 * thresholds; for any character not yet unlocked in SyncIAP, it saves the unlock, flags its banner
 * and sets a PlayerPrefs marker. loadScore must run before scoring so topScore holds the saved
 * value; until then topScore is 0 and any positive score counts as a new high.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    private int scoreMultiplier = 1;
    public SaveLoadManager saveLoadManager;
    public Text topScoreText;
    public GameObject greenTopScoreImage;
    public bool newHighScore;
    private int topScore;
    private int theScore;

    private const int scoreToUnlockNewGirl = 40;
    private const int scoreToUnlockFatKid = 150;
    private const int scoreToUnlockFootballKid = 300;

    public bool shouldPlayUnlockedNewGirlBanner;
    public bool shouldPlayUnlockedFatKidBanner;
    public bool shouldPlayUnlockedFootballKidBanner;

    public PressCharacterButton newGirlButton;
    public PressCharacterButton fatKidButton;
    public PressCharacterButton footballKidButton;

    public UnlockCharacterButton unlockNewGirlButton;
    public UnlockCharacterButton unlockFatKidButton;
    public UnlockCharacterButton unlockFootballKidButton;

    public void Start()
    {
        unlockAllCharactersFORTESTTTING();
        // The multiplier is read in Start, so any score added before Start runs uses the default
        // of 1.
        scoreMultiplier = Singleton<BB1Settings>.Instance.scoreMultiplier;
    }

    public void loadScore()
    {
        topScore = saveLoadManager.loadScore();
        topScoreText.text = topScore.ToString();
    }

    public void updateScore(int amountToAdd)
    {
        // For example, amountToAdd 3 with a multiplier of 2 adds 6.
        theScore += (amountToAdd * scoreMultiplier);
        GetComponent<Text>().text = theScore.ToString();
        // Every update that beats the top score saves again, not just the first one.
        if (theScore > topScore)
        {
            newHighScore = true;
            greenTopScoreImage.SetActive(true);
            updateTopScore(theScore);
        }

        // The thresholds are 40, 150 and 300. The SyncIAP flags make each unlock happen only once,
        // and one large update can pass several thresholds together.
        if (SyncIAP.hasUnlockedNewGirl == false && theScore >= scoreToUnlockNewGirl)
        {
            unlockNewGirl();
        }
        if (SyncIAP.hasUnlockedFatKid == false && theScore >= scoreToUnlockFatKid)
        {
            unlockThiccBoy();
        }
        if (SyncIAP.hasUnlockedFootballKid == false && theScore >= scoreToUnlockFootballKid)
        {
            unlockBallBreaker();
        }
    }

    void unlockNewGirl()
    {
        saveLoadManager.saveUnlockedNewGirlData();
        SyncIAP.hasUnlockedNewGirl = true;
        this.shouldPlayUnlockedNewGirlBanner = true;
        PlayerPrefs.SetInt("DisplayEarnedUnlockedNewGirl", 1);
    }

    void unlockThiccBoy()
    {
        saveLoadManager.saveUnlockedFatKidData();
        SyncIAP.hasUnlockedFatKid = true;
        this.shouldPlayUnlockedFatKidBanner = true;
        PlayerPrefs.SetInt("DisplayEarnedUnlockedThiccBoy", 1);
    }

    void unlockBallBreaker()
    {
        saveLoadManager.saveUnlockedFootballKidData();
        SyncIAP.hasUnlockedFootballKid = true;
        this.shouldPlayUnlockedFootballKidBanner = true;
        PlayerPrefs.SetInt("DisplayEarnedUnlockedFootballkid", 1);
    }

    public void unlockAllCharactersFORTESTTTING()
    {
        unlockNewGirl();
        unlockThiccBoy();
        unlockBallBreaker();
    }

    public void updateTopScore(int theTopScore)
    {
        // Saves first, then updates the cached value and the label.
        saveLoadManager.saveScore(theTopScore);
        this.topScore = theTopScore;
        this.topScoreText.text = theTopScore.ToString();
    }

    public int getScore()
    {
        return theScore;
    }
}
