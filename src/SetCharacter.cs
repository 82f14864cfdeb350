/*
 * Chooses which of four heroes is playable and hands that hero to the scene's scrolling, camera,
 * enemy, helmet and start-tap systems. Awake restores the saved choice from PlayerPrefs and passes
 * it to selectCharacter. selectCharacter is public, so it can be called again later. Each call
 * saves the choice, hides every hero and stomach-fluid object, points the SaveLoadManager at that
 * hero's best-score file, and activates only the chosen hero and its fluid. Once play starts,
 * deleteInactiveCharacters removes the heroes that were not picked.
 */
using UnityEngine;

public class SetCharacter : MonoBehaviour {

  /// <summary>
  /// Filled from PlayerPrefs in Awake; selectCharacter's parameter of the same name shadows it, so
  /// later selections do not update this field.
  /// </summary>
  public Character character;

  public Hero MainKid;
  public Hero NewGirl;
  public Hero FatKid;
  public Hero FootballKid;

  public GameObject MainKidStomachFluid;
  public GameObject NewGirlStomachFluid;
  public GameObject FatKidStomachFluid;
  public GameObject FootballKidStomachFluid;

  public TapToStartGame tapToStartGame;
  public HelmetGenerator helmetGenerator;
  public FloorScroller floorScroller;
  public BGscroller bgScroller;
  public EnemyGenerator enemyGen;
  public SaveLoadManager saveLoadManager;

  // Awake so that can read from character prefs before setting high scores
  void Awake() {
    // PlayerPrefs.GetInt returns 0 for a missing key, so a first launch starts as MainKid; the
    // cast relies on the enum's declaration order matching the stored ints.
    character = (Character)PlayerPrefs.GetInt("SelectedCharacter");
    selectCharacter(character);
  }

  public void selectCharacter(Character character) {
    // Persisted so that Awake restores this choice on the next load.
    PlayerPrefs.SetInt("SelectedCharacter", (int)character);

    // Everything is hidden first, so only the chosen hero and fluid end up active.
    hideAllCharacters();
    hideAllStomachFluids();

    switch (character) {
      // Each case points the SaveLoadManager at that hero's own best-score file, so high scores
      // are kept per character; an int outside the enum matches no case and leaves every hero
      // hidden.
      case Character.MainKid:
        saveLoadManager.bestScoreFileName = SaveLoadManager.mainKidScoreFileName;
        MainKidStomachFluid.SetActive(true);
        setCharacter(MainKid);
        break;
      case Character.NewGirl:
        saveLoadManager.bestScoreFileName = SaveLoadManager.newGirlScoreFileName;
        NewGirlStomachFluid.SetActive(true);
        setCharacter(NewGirl);
        break;
      case Character.FatKid:
        saveLoadManager.bestScoreFileName = SaveLoadManager.fatKidScoreFileName;
        FatKidStomachFluid.SetActive(true);
        setCharacter(FatKid);
        break;
      case Character.FootballKid:
        saveLoadManager.bestScoreFileName = SaveLoadManager.ballbreakerScoreFilename;
        FootballKidStomachFluid.SetActive(true);
        setCharacter(FootballKid);
        break;
    }
  }

  /// <summary>
  /// Hands the hero to every system that follows or reacts to it, and activates it only after all
  /// of them are wired.
  /// </summary>
  private void setCharacter(Hero hero) {
    bgScroller.hero = hero.gameObject;
    floorScroller.setHero(hero);
    enemyGen.setFirstEnemyPrefab(hero.FirstEnemyPrefab);
    tapToStartGame.hero = hero;
    Camera.main.GetComponent<CameraController>().hero = hero.gameObject;
    helmetGenerator.setHero(hero);
    hero.gameObject.SetActive(true);

  }

  private void hideAllCharacters() {
    MainKid.gameObject.SetActive(false);
    NewGirl.gameObject.SetActive(false);
    if (FatKid != null) {
      FatKid.gameObject.SetActive(false);
    }
    if (FootballKid != null) {
      FootballKid.gameObject.SetActive(false);
    }
  }

  /// <summary>
  /// GameObject.FindWithTag only returns active objects, so the hero kept is whichever active
  /// object carries the Player tag; the hidden heroes are destroyed, and if nothing is found all
  /// four go.
  /// </summary>
  public void deleteInactiveCharacters() {
    GameObject belongsInTheScene = GameObject.FindWithTag("Player");
    if (belongsInTheScene != MainKid.gameObject) Destroy(MainKid.gameObject);
    if (belongsInTheScene != NewGirl.gameObject) Destroy(NewGirl.gameObject);
    if (belongsInTheScene != FatKid.gameObject) Destroy(FatKid.gameObject);
    if (belongsInTheScene != FootballKid.gameObject) Destroy(FootballKid.gameObject);
  }

  private void hideAllStomachFluids() {
    MainKidStomachFluid.SetActive(false);
    NewGirlStomachFluid.SetActive(false);
    FatKidStomachFluid.SetActive(false);
    FootballKidStomachFluid.SetActive(false);
  }

  /// <summary>
  /// Stored in PlayerPrefs as ints, so reordering members changes which hero a saved choice loads.
  /// </summary>
  public enum Character {
    MainKid,
    NewGirl,
    FatKid,
    FootballKid
  }
}
