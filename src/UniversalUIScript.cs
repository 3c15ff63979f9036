/*
 * Drives the one menu scene used for the apartment, each court location and the post-match
 * summary. Awake fills the upgrade shop, the balances and a map from character codes to portrait
 * objects. PaintMenuAtLocation picks the panel and calls a per-location method that shows the
 * opponent held in a static cache, which stays fixed until the location changes or changePlayer
 * clears it. After a match, PaintCourtLocationSummary stores the XP figures and starts
 * addExperience, which animates the bar, the percentage and any level gain, then picks a new
 * opponent and re-enables the buttons. Purchases charge through Bridge and repaint their panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plain holder passed into the court summary, pairing a Character with a line of text.
/// </summary>
public class RenderedCharacter {
    public Character character;
    public string says;
    public RenderedCharacter() : base() {}
}

public class UniversalUIScript : MonoBehaviour {

  // COUNTRY OPPONENT PANEL

  public UILabel playEnemy;
  public UILabel nameEnemy;
  public UILabel levelEnemy;
  public UILabel uiLocation;

  // LEVEL UP UI
  public GameObject levelUpUI;
  public UILabel levelUpUIText;
  public UILabel levelUpMoneyText;

  // FINAL SCREEN
  public UILabel result;
  public UILabel exp;
  /// <summary>
  /// XP gained in the last match; set by PaintCourtLocationSummary and read by addExperience and
  /// setupPlayEnemyButton.
  /// </summary>
  public float exPoint;
  /// <summary>
  /// XP already held toward the next level, in the same units as expMaxForLevel.
  /// </summary>
  public float experience;
  public GameObject expbar;
  public GameObject expbarApartment;

  // NOT ENOUGH BUCKS

  public GameObject notEnoughBucksPanel;
  public GameObject notEnoughBucksPanelLocation;


  // UPGRADE BUCKS PANEL (APARTMENT PANEL)

  public GameObject lobButton;
  public GameObject runButton;
  public GameObject runFastButton;
  public GameObject runToNetButton;
  public GameObject superHitButton;
  public GameObject topSpinBoostButton;

  public GameObject lobInstalled;
  public GameObject runInstalled;
  public GameObject runFastInstalled;
  public GameObject runToNetInstalled;
  public GameObject superHitInstalled;
  public GameObject topSpinBoostInstalled;

  /// <summary>
  /// Shown instead of the buy button while the prerequisite upgrade is not owned.
  /// </summary>
  public GameObject runFastLocked;
  public GameObject superHitLocked;

  public UILabel bucksLabel;
  public UILabel fireballLabel;

  public SwipeObj SwipeObjUpgradeMenu;

  public GameObject Diego;
  public GameObject Jessie;
  public GameObject Tommy;
  public GameObject George;
  public GameObject Clovis;
  public GameObject Aki;
  public GameObject Businessman;
  public GameObject Darcy;
  public GameObject Einstein;
  public GameObject Fashionista;
  public GameObject Gladiator;
  public GameObject Leiderhosen;
  public GameObject Mangaboy;
  public GameObject Michelle;
  public GameObject Mountainclimber;
  public GameObject Nick;
  public GameObject Ninja;
  public GameObject Preppy;
  public GameObject Skier;
  public GameObject Soccerplayer;
  public GameObject Viviane;

  public GameObject apartmentPanel;
  public GameObject courtPanel;
  public GameObject urban;
  public GameObject rome;
  public GameObject tokyo;
  public GameObject club;
  public GameObject park;
  public GameObject alps;

  /// <summary>
  /// Current location code; GrabCurrentOpponent compares it with the cached opponent's location,
  /// and at "apartment" no opponent is chosen.
  /// </summary>
  public string courtName;

  public GameObject finalResultPanel;
  public GameObject playButton;
  public GameObject apartmentButton;
  public GameObject Location;

  /// <summary>
  /// Selects the win or loss wording in setupPlayEnemyButton, and whether addExperience animates
  /// the percentage and level gain.
  /// </summary>
  public bool humanWin;

  public GameObject percentageLabel;
  public UILabel percentage;
  public UILabel percentageApartment;

  public GameObject yourLevelLabel;
  public UILabel yourLevel;
  public UILabel yourLevelApartment;

  /// <summary>
  /// Post-match percentage toward the next level; it can reach or pass 100 when the gain crosses
  /// the threshold.
  /// </summary>
  public float progress;
  /// <summary>
  /// Level shown in the labels. updateExperience writes it without refreshing it, so it must be set
  /// before that call.
  /// </summary>
  public int levelExp;

  public GameObject scoreboardPopup;


  /// <summary>
  /// Maps character codes to portrait objects; setupPlayEnemyButton uses it to show one portrait
  /// and hide the rest.
  /// </summary>
  private Dictionary<string, GameObject> nameToCharacterGameObject;
  private Location location;
  /// <summary>
  /// Static, so the chosen opponent and its location code outlive this component across scene loads
  /// and are shared by every instance.
  /// </summary>
  private static NPC lastChosenOpponent = null;
  private static string lastChosenOpponentLocation = null;

  // LOCATION BUCKS PANEL (APARTMENT PANEL)


  public UILabel moneyWorld;

  public UILabel parkLabel;
  public UILabel clubLabel;
  public UILabel tokyoLabel;
  public UILabel alpsLabel;
  public UILabel romeLabel;

  public GameObject parkBuy;
  public GameObject parkPlay;

  public GameObject clubBuy;
  public GameObject clubPlay;

  public GameObject tokyoBuy;
  public GameObject tokyoPlay;

  public GameObject alpsBuy;
  public GameObject alpsPlay;

  public GameObject romeBuy;
  public GameObject romePlay;

  public void Awake() {
    InitializeAllUIState();
  }

  public void InitializeAllUIState() {
    // levelExp is set before updateExperience, which writes it into the level labels.
    levelExp = TennisLib.Human().Level();
    experience = Bridge.HumanXP();
    updateExperience();
    bucksLabel.text = "You have " + Bridge.CurrencyCount();
    fireballLabel.text = "You have " + Bridge.NumberOfOwnedOfItem("fireball");

    // Each upgrade shows either its buy button or its installed marker, never both.
    if (!Bridge.HasItem("lobShot")) {
      lobButton.SetActive(true);
      lobInstalled.SetActive(false);
    }
    else {
      lobButton.SetActive(false);
      lobInstalled.SetActive(true);
    }

    // runBoost2 is tiered: it stays locked until runBoost is owned, then becomes buyable, then
    // shows installed once runBoost2 is owned.
    if (Bridge.HasItem("runBoost")) {
      if (!Bridge.HasItem("runBoost2")) {
        runFastButton.SetActive(true);
        runFastInstalled.SetActive(false);
        runFastLocked.SetActive(false);
      }
      else {
        runFastButton.SetActive(false);
        runFastInstalled.SetActive(true);
        runFastLocked.SetActive(false);
      }
    }
    else {
      runFastLocked.SetActive(true);
      runFastButton.SetActive(false);
      runFastInstalled.SetActive(false);
    }

    if (!Bridge.HasItem("runBoost")) {
      runButton.SetActive(true);
      runInstalled.SetActive(false);
    }
    else {
      runButton.SetActive(false);
      runInstalled.SetActive(true);
    }

    if (!Bridge.HasItem("netBoost")) {
      runToNetButton.SetActive(true);
      runToNetInstalled.SetActive(false);
    }
    else {
      runToNetButton.SetActive(false);
      runToNetInstalled.SetActive(true);
    }

    // superHitBoost follows the same three states, gated on topspinBoost.
    if (Bridge.HasItem("topspinBoost")) {
      if (!Bridge.HasItem("superHitBoost")) {
        superHitButton.SetActive(true);
        superHitInstalled.SetActive(false);
        superHitLocked.SetActive(false);
      }
      else {
        superHitButton.SetActive(false);
        superHitInstalled.SetActive(true);
        superHitLocked.SetActive(false);
      }
    }
    else {
      superHitLocked.SetActive(true);
      superHitButton.SetActive(false);
      superHitInstalled.SetActive(false);
    }


    if (!Bridge.HasItem("topspinBoost")) {
      topSpinBoostButton.SetActive(true);
      topSpinBoostInstalled.SetActive(false);
    }
    else {
      topSpinBoostButton.SetActive(false);
      topSpinBoostInstalled.SetActive(true);
    }


    // A new dictionary is built on each call because buyGenericItem reruns this method, and Add
    // would throw on a duplicate key in the old one.
    nameToCharacterGameObject = new Dictionary<string, GameObject>();
    nameToCharacterGameObject.Add("skater", Jessie);
    nameToCharacterGameObject.Add("diego", Diego);
    nameToCharacterGameObject.Add("tommy", Tommy);
    nameToCharacterGameObject.Add("george", George);
    nameToCharacterGameObject.Add("clovis", Clovis);
    nameToCharacterGameObject.Add("aki", Aki);
    nameToCharacterGameObject.Add("businessman", Businessman);
    nameToCharacterGameObject.Add("darcy", Darcy);
    nameToCharacterGameObject.Add("einstein", Einstein);
    nameToCharacterGameObject.Add("fashionWoman", Fashionista);
    nameToCharacterGameObject.Add("gladiator", Gladiator);
    nameToCharacterGameObject.Add("leiderhosen", Leiderhosen);
    nameToCharacterGameObject.Add("mangaBoy", Mangaboy);
    nameToCharacterGameObject.Add("michelle", Michelle);
    nameToCharacterGameObject.Add("mountainClimber", Mountainclimber);
    nameToCharacterGameObject.Add("nick", Nick);
    nameToCharacterGameObject.Add("ninja", Ninja);
    nameToCharacterGameObject.Add("preppy", Preppy);
    nameToCharacterGameObject.Add("skier", Skier);
    nameToCharacterGameObject.Add("soccerGirl", Soccerplayer);
    nameToCharacterGameObject.Add("viviane", Viviane);

  }

  public void PaintMenuAtApartment() {
    updateExperience();
    expbar.transform.localScale = scaleForExpBar(expMaxForLevel, experience);
    expbarApartment.transform.localScale = scaleForExpBar(expMaxForLevel, experience);
    // A player who has never started a game goes straight to the urban court instead of the
    // apartment.
    if(! Persist.HasStartedAGameEver()) {
      PaintMenuAtLocation("urban");
      Location.SetActive(true);
      courtPanel.SetActive(true);
      urban.SetActive(true);
      updateExperience();
    }
    else {
      PaintMenuAtLocation("apartment");
    }
  }

  public void PaintMenuAtLocation(string locCode) {
    // An unrecognised code changes only courtName and the bar; no panel is switched.
    courtName = locCode;
    expbar.transform.localScale = scaleForExpBar(expMaxForLevel, experience);
    if(locCode == "urban") {
      toCityCourt();
      courtPanel.SetActive(true);
      urban.SetActive(true);}
    if(locCode == "park") {
      toPark();
      courtPanel.SetActive(true);
      park.SetActive(true);}
    if(locCode == "club") {
      toClub();
      courtPanel.SetActive(true);
      club.SetActive(true);}
    if(locCode == "rome") {
      toRome();
      courtPanel.SetActive(true);
      rome.SetActive(true);}
    if(locCode == "tokyo") {
      toTokyo();
      courtPanel.SetActive(true);
      tokyo.SetActive(true);}
    if(locCode == "alps") {
      toAlps();
      courtPanel.SetActive(true);
      alps.SetActive(true);}
    // Hides the court panel but leaves active any location object shown by an earlier call.
    if(locCode == "apartment") {
      courtPanel.SetActive(false);
      apartmentPanel.SetActive(true);}
  }

  /// <summary>
  /// At a full level the bar is 300 units wide and 30 high; e.g. 250 of 500 XP gives x = 150.
  /// Widths under 0.1, such as at zero XP, are raised to 0.1.
  /// </summary>
  private Vector3 scaleForExpBar(float expMaxForLevel, float experience) {
    Vector3 r = new Vector3((300f/expMaxForLevel) * experience, 30f, 1f);
    if (r.x < 0.1) {
      r.x = 0.1f;
    }
    return r;
  }

  public void PaintCourtLocationSummary(Location loc, bool didHumanWin, RenderedCharacter summaryCharacter,
                                        int yourLevelBeforeAddingAnyXP, int yourXPBeforeAddingAnyXP,
                                        int addedXP, int totalXPToLevelUp)
  {
    // Pre-match values are stored first so the bar, the percentage and addExperience all start
    // from the score before this match.
    levelExp = yourLevelBeforeAddingAnyXP;
    experience = yourXPBeforeAddingAnyXP;
    exPoint = addedXP;
    expMaxForLevel = totalXPToLevelUp;
    expbar.transform.localScale = scaleForExpBar(expMaxForLevel, yourXPBeforeAddingAnyXP);
    yourLevelApartment.text = "Your Level: " + levelExp;
    Debug.Log(percentage);
    // Shows the pre-match share, e.g. 250 of 500 XP gives 50%; after a win, addExperience replaces
    // it.
    percentage.text = Mathf.Round(experience/expMaxForLevel*100) + "%";
    yourLevel.text = "Your Level: " + levelExp;
    // Both buttons stay hidden until addExperience turns them back on at its end.
    playButton.SetActive(false);
    apartmentButton.SetActive(false);
    finalResultPanel.SetActive(true);
    // humanWin must be set before PaintMenuAtLocation, because its location call reaches
    // setupPlayEnemyButton, which reads humanWin and exPoint for the result text.
    humanWin = didHumanWin;
    PaintMenuAtLocation(loc.code);
    StartCoroutine(addExperience());
  }

  List<string> availableCharacters(string locCode) {
    return TennisLib.GameManager().rpg.LookupLocation(locCode).AllAvailableCharacterCodes();
  }



  public void toCityCourt() {
    courtName = "urban";
    uiLocation.text = "City Court";
    // courtName is set first because the opponent lookup is keyed on it.
    loadInCurrentOpponent();
    // Kept for toDiego, which starts the match at this location.
    location = TennisLib.GameManager().rpg.LookupLocation("urban");
  }

  public void toPark() {
    courtName = "park";
    uiLocation.text = "Elmwood Park";
    loadInCurrentOpponent();
    location = TennisLib.GameManager().rpg.LookupLocation("park");
  }

  public void toClub() {
    courtName = "club";
    uiLocation.text = "Stoneridge Club";
    loadInCurrentOpponent();
    location = TennisLib.GameManager().rpg.LookupLocation("club");
  }

  public void toRome() {
    courtName = "rome";
    uiLocation.text = "Rome";
    loadInCurrentOpponent();
    location = TennisLib.GameManager().rpg.LookupLocation("rome");
  }

  public void toTokyo() {
    courtName = "tokyo";
    uiLocation.text = "Tokyo";
    loadInCurrentOpponent();
    location = TennisLib.GameManager().rpg.LookupLocation("tokyo");
  }

  public void toAlps() {
    courtName = "alps";
    uiLocation.text = "The Alps";
    loadInCurrentOpponent();
    location = TennisLib.GameManager().rpg.LookupLocation("alps");
  }

  /// <summary>
  /// Starts a match against the opponent currently shown; location must already have been set by
  /// one of the location methods.
  /// </summary>
  public void toDiego() {
    RPG rpg = TennisLib.GameManager().rpg;
    rpg.currentLocation = location;
    rpg.currentCharacter = GrabCurrentOpponent();
    rpg.StartUpMatch();
  }

  void setupPlayEnemyButton(string enemyCode) {
    RPG rpg = TennisLib.GameManager().rpg;

    // Walks every portrait so that only the matching one stays active; an unknown code hides them
    // all and leaves the labels unchanged.
    foreach(string character in nameToCharacterGameObject.Keys) {
      GameObject g = nameToCharacterGameObject[character];
      if (enemyCode == character) {
        g.SetActive(true);
        Character c = rpg.LookupCharacter(enemyCode);
        playEnemy.text = "Play " + c.firstName;
        nameEnemy.text = c.fullName;
        levelEnemy.text = "Level " + rpg.LookupCharacter(enemyCode).Level();
        // On a loss, the XP label is not written here.
        if(humanWin)  {
          result.text = "You beat " + c.firstName;
          exp.text = "+" + exPoint + " XP";
        }
        if(!humanWin) {
          result.text = c.firstName + " defeated you.";
        }
      }
      else {
        g.SetActive(false);
      }
    }
  }

  /// <summary>
  /// Chooses a new opponent only when the cache is empty or belongs to another location. Repainting
  /// the same location keeps the same opponent, while switching from park to rome chooses again. At
  /// the apartment nothing is chosen, and the cached opponent, possibly null, is returned.
  /// </summary>
  private NPC GrabCurrentOpponent() {
    if (courtName != "apartment") {
      if (lastChosenOpponent == null ||
          lastChosenOpponentLocation != courtName) {

        RPG rpg = TennisLib.GameManager().rpg;
        Location l = rpg.LookupLocation(courtName);
        lastChosenOpponent = l.ChooseCharacter(rpg, false);
        lastChosenOpponentLocation = courtName;
      }
    }
    return lastChosenOpponent;
  }

  public void loadInCurrentOpponent() {
    NPC enemyCharacter = GrabCurrentOpponent();
    // Null when no opponent has been chosen yet, as on a first apartment visit.
    if (enemyCharacter != null)
      setupPlayEnemyButton(enemyCharacter.code);
  }

  public void changePlayer() {
    // Clearing the cache makes the next lookup choose again at the same courtName.
    lastChosenOpponent = null;
    loadInCurrentOpponent();
  }

  public void SwipeObjUpgradeOn() {
    SwipeObjUpgradeMenu.enabled = true;
  }
  public void SwipeObjUpgradeOff() {
    SwipeObjUpgradeMenu.enabled = false;
  }

  public void buyFireball() {
    var fireballCost = 10;
    // A balance equal to the cost is enough; e.g. 10 bucks buys and leaves 0.
    if (Bridge.CurrencyCount() >= fireballCost) {
      Persist.AndroidSetBoughtSomeOf("fireball", 10);
      // Currency is spent by adding a negative amount.
      Bridge.AddGrindCurrency(-1 * fireballCost);
      fireballLabel.text = "You have " + Bridge.NumberOfOwnedOfItem("fireball");
      bucksLabel.text = "You have " + Bridge.CurrencyCount();
    }
    else {
      notEnoughBucks();
    }
  }

  /// <summary>
  /// Records the item, charges the price, then reruns InitializeAllUIState so dependent rows update
  /// as well; e.g. buying runBoost for 30 moves the runBoost2 row from locked to buyable.
  /// </summary>
  private void buyGenericItem(int cost, string itemCode) {
    if (Bridge.CurrencyCount() >= cost) {
      Persist.AndroidSetHasItem(itemCode);
      Bridge.AddGrindCurrency(-1 * cost);
      bucksLabel.text = "You have " + Bridge.CurrencyCount();
      InitializeAllUIState();
    }
    else {
      notEnoughBucks();
    }
  }

  public void buyLob() {
    buyGenericItem(30, "lobShot");
  }

  public void buyRun() {
    buyGenericItem(30, "runBoost");
  }

  public void buyRunFast() {
    buyGenericItem(50, "runBoost2");

  }

  public void buyRunToNet() {
    buyGenericItem(10, "netBoost");

  }

  public void buySuperHit() {
    buyGenericItem(50, "superHitBoost");

  }

  public void buyTopSpin() {
    buyGenericItem(30, "topspinBoost");
  }

  public void notEnoughBucks() {
    notEnoughBucksPanel.SetActive(true);
  }

  public void notEnoughBucksLocation() {
    notEnoughBucksPanelLocation.SetActive(true);
  }

  /// <summary>
  /// XP per level until updateExperience or PaintCourtLocationSummary replaces it.
  /// </summary>
  public float expMaxForLevel = 500;


  /// <summary>
  /// Coroutine started by PaintCourtLocationSummary; each step waits 0.01 s. The bar grows in steps
  /// of 2 from the pre-match width to the post-match width, e.g. 250 plus 50 of 500 XP runs from
  /// 150 to 180.
  /// </summary>
  public IEnumerator addExperience() {
    float experienceStore = (300f/expMaxForLevel) * experience;
    float experienceBar = (300f/expMaxForLevel) * (experience + exPoint);

    for(float i = experienceStore; i < experienceBar; i = i+2) {
      expbar.transform.localScale = new Vector3(i+1, 30, 1f);
      yield return new WaitForSeconds(0.01f);
    }

    // On a loss only the bar moves; the percentage and level stay as painted.
    if (humanWin) {
      // increase label percentage
      for(float i = percentageLabel.transform.localScale.x; i < 50; i = i + 0.5F) {
        percentageLabel.transform.localScale = new Vector3(i, i, 1);
        yield return new WaitForSeconds(0.01f);
      }
      progress = (experience + exPoint)/expMaxForLevel*100;
      percentage.text = Mathf.Round(progress) + "%";
      for(float i = percentageLabel.transform.localScale.x; i >= 35; i = i - 0.5F) {
        percentageLabel.transform.localScale = new Vector3(i, i, 1);
        yield return new WaitForSeconds(0.01f);
      }

      // Reaching the threshold adds exactly one level; e.g. 480 plus 50 of 500 XP still gives one
      // level.
      if (experience + exPoint >= expMaxForLevel) {
        for(float i = yourLevelLabel.transform.localScale.x; i < 50 ; i = i + 0.5F) {
          yourLevelLabel.transform.localScale = new Vector3(i, i, 1F);
          yield return new WaitForSeconds(0.01f);
        }
        // Only the displayed value changes here; turnOnLevelPopUp also reads it for the reward.
        levelExp = levelExp + 1;
        yourLevel.text = "Your Level: " + levelExp;
        for(float i = yourLevelLabel.transform.localScale.x; i >= 35; i = i - 0.5F) {
          yourLevelLabel.transform.localScale = new Vector3(i, i, 1);
          yield return new WaitForSeconds(0.01f);
        }

        turnOnLevelPopUp();
        // The bar drops back to width 1 for the new level.
        expbar.transform.localScale = new Vector3(1, 30, 1f);
        yield return new WaitForSeconds(1.0f);
      }
    }

    // A new opponent is chosen for the next match before the buttons return.
    changePlayer();
    yield return new WaitForSeconds(0.5f);

    playButton.SetActive(true);
    apartmentButton.SetActive(true);
  }

  /// <summary>
  /// Reads XP and the level threshold fresh, while the level labels use levelExp as already stored.
  /// The apartment bar is set without the 0.1 floor that applies to the main bar.
  /// </summary>
  public void updateExperience() {
    experience = Bridge.HumanXP();
    expMaxForLevel = TennisLib.Human().TotalXPNeededToAdvance();
    percentageApartment.text = Mathf.Round(experience/expMaxForLevel*100) + "%";
    yourLevelApartment.text = "Your Level: " + levelExp;
    percentage.text = Mathf.Round(experience/expMaxForLevel*100) + "%";
    yourLevel.text = "Your Level: " + levelExp;
    expbar.transform.localScale = scaleForExpBar(expMaxForLevel, experience);
    expbarApartment.transform.localScale = new Vector3((300f/expMaxForLevel) * experience, 30f, 1f);
  }

  public void freeMoney() {
    TennisLib.GameManager().ShowOfferwall();
  }

  public void turnOnLevelPopUp() {
    // Called after addExperience has increased levelExp, so the reward shown is for the newly
    // reached level.
    int moneyEarned = TennisLib.GameManager().rpg.TennisBucksToAwardWhenEarnedLevel(levelExp);
    levelUpUI.SetActive(true);
    levelUpUIText.text = "Level " + levelExp;
    levelUpMoneyText.text = "+" + moneyEarned;
  }

  public void callAds() {
    this.StartCoroutine(this.callAdsTimer());
    callAdsTimer();
  }

  /// <summary>
  /// Waits three seconds, then asks the game manager to show an ad.
  /// </summary>
  public IEnumerator callAdsTimer() {
    yield return new WaitForSeconds(3.0f);
    TennisLib.GameManager().ShowChartboostMaybe();
  }

  /// <summary>
  /// Repaints the balance and, for each of five locations, shows a hint and Buy button while it is
  /// locked, or an empty label and Play button once unlocked.
  /// </summary>
  public void checkLocationLock() {
    Debug.Log("fa il check");
    moneyWorld.text = "You have " + Bridge.CurrencyCount();

    if (!Bridge.IsLocationUnlocked("park")) {
      parkLabel.text = "Beat Diego to unlock or Buy Now";
      parkBuy.SetActive(true);
      parkPlay.SetActive(false);
    }
    else {
      parkLabel.text = string.Empty;
      parkBuy.SetActive(false);
      parkPlay.SetActive(true);
    }

    if (!Bridge.IsLocationUnlocked("club")) {
      clubLabel.text = "Beat George to unlock or Buy Now";
      clubBuy.SetActive(true);
      clubPlay.SetActive(false);
    }
    else {
      clubLabel.text = string.Empty;
      clubBuy.SetActive(false);
      clubPlay.SetActive(true);
    }

    if (!Bridge.IsLocationUnlocked("tokyo")) {
      tokyoLabel.text = "Unlocks at Level 20 or Buy Now";
      tokyoBuy.SetActive(true);
      tokyoPlay.SetActive(false);
    }
    else {
      tokyoLabel.text = string.Empty;
      tokyoBuy.SetActive(false);
      tokyoPlay.SetActive(true);
    }

    if (!Bridge.IsLocationUnlocked("alps")) {
      alpsLabel.text = "Unlocks at Level 40 or Buy Now";
      alpsBuy.SetActive(true);
      alpsPlay.SetActive(false);
    }
    else {
      alpsLabel.text = string.Empty;
      alpsBuy.SetActive(false);
      alpsPlay.SetActive(true);
    }

    if (!Bridge.IsLocationUnlocked("rome")) {
      romeLabel.text = "Unlocks at Level 10 or Buy Now";
      romeBuy.SetActive(true);
      romePlay.SetActive(false);
    }
    else {
      romeLabel.text = string.Empty;
      romeBuy.SetActive(false);
      romePlay.SetActive(true);
    }
  }

  /// <summary>
  /// Rejects when the balance is short; a balance equal to the cost passes. On success it charges,
  /// unlocks and repaints, so Play replaces Buy.
  /// </summary>
  private void GenericBuyLocation(int cost, string locCode) {
    if (Bridge.CurrencyCount() < cost) {
      notEnoughBucksLocation();
      return;
    }
    Bridge.AddGrindCurrency(-1 * cost);
    Bridge.UnlockLocation(locCode);
    checkLocationLock();
  }

  /// <summary>
  /// Location prices: park and club 5, rome 10, tokyo 15, alps 20.
  /// </summary>
  private void buyPark() { GenericBuyLocation(5, "park"); }
  private void buyClub() { GenericBuyLocation(5, "club"); }
  private void buyRome() { GenericBuyLocation(10, "rome"); }
  private void buyTokyo() { GenericBuyLocation(15, "tokyo"); }
  private void buyAlps() { GenericBuyLocation(20, "alps"); }
}
