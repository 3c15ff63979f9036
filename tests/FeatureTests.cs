/*
 * Drives the game through the example's scenes. Most tests start from a save or a fresh launch,
 * call the game's UI adapter or send button messages with Player.Enter, then run the player loop
 * and read labels, slots and the save. Enter runs one frame after each message, so pending Start
 * methods and due coroutines have run before the asserts. The last tests build single objects with
 * Player.AddScripts and check the movement scripts against Spline, Rigidbody and the 0.02 s frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a feature, through the example's scenes and the game's own GameManager.
/// </summary>
public class FeatureTests : GameTest {
  [Fact]
  public void FirstLaunchOpensTheCityCourtAndALaterOneTheApartment() {
    Player.Start();
    UniversalUIScript menu = Menu();
    // With no save, the first launch paints the city court and not the apartment.
    Assert.True(menu.urban.activeSelf);
    Assert.False(menu.apartmentPanel.activeSelf);
    Assert.Equal("City Court", menu.uiLocation.text);
    RPG rpg = Game().rpg;
    NPC shown = rpg.LookupLocation("urban").AllAvailableCharacterCodes().ConvertAll(rpg.LookupCharacter)
      .Find(c => menu.playEnemy.text == "Play " + c.firstName);
    Assert.Equal("Level " + shown.Level(), menu.levelEnemy.text);

    // Quit clears every object, including the kept GameManager, and resets loadedLevelName to
    // null, so the next Start is a first load again.
    Application.Quit();
    StartWithSave(0, 2, 100);
    menu = Menu();
    Assert.True(menu.apartmentPanel.activeSelf);
    Assert.False(menu.courtPanel.activeSelf);
    Assert.Equal("Your Level: 2", menu.yourLevelApartment.text);
    // 25% matches 100 XP out of the 400 that TotalXPNeededToAdvance gives at level 2 (200 × 2).
    Assert.Equal("25%", menu.percentageApartment.text);
    Assert.Equal(75f, menu.expbarApartment.transform.localScale.x);
  }

  [Fact]
  public void PaintMenuAtCityCourtRunsOnceInTheLoadedScene() {
    StartWithSave(0, 2, 100);
    Game().ui.PaintMenuAtCityCourt();
    Assert.True(Menu().urban.activeSelf);
    Assert.Equal("City Court", Menu().uiLocation.text);
    Assert.Equal("25%", Menu().percentageApartment.text);

    // A fresh load rebuilds the menu with its game-object slots hidden, as AddScripts makes them;
    // urban staying hidden means nothing repainted the city court on this later load.
    Application.LoadLevel("UniversalUI");
    Assert.False(Menu().urban.activeSelf);
  }

  [Fact]
  public void EachCourtShowsItsOwnOpponentAndChangePlayerBringsANewFace() {
    Player.Start();
    Player.Enter("toRome");
    RPG rpg = Game().rpg;
    Assert.Equal("Rome", Menu().uiLocation.text);
    List<string> romeOpponents = rpg.LookupLocation("rome").AllAvailableCharacterCodes()
      .ConvertAll(code => "Play " + rpg.LookupCharacter(code).firstName);
    string shown = Menu().playEnemy.text;
    Assert.Contains(shown, romeOpponents);

    Player.Enter("toDiego");
    // Enter("toDiego") starts the match against the opponent the menu named, so currentCharacter's
    // name must match it.
    Assert.Equal("Play " + rpg.currentCharacter.firstName, shown);
    Game().QuitMatchAndGoToApartment();
    Player.Enter("toRome");
    // Coming back to Rome shows the same opponent, because currentCharacter is kept in the RPG
    // across the match.
    Assert.Equal(shown, Menu().playEnemy.text);
    Player.Enter("changePlayer");
    // Rome has three opponents; this inequality holds every time only if the new pick skips the
    // current one, as ChooseCharacter does when mayRepeat is false and the court has more than
    // one.
    Assert.NotEqual(shown, Menu().playEnemy.text);
    Assert.Contains(Menu().playEnemy.text, romeOpponents);
  }

  [Fact]
  public void ToDiegoStartsAMatchAgainstTheShownOpponentAtTheCourt() {
    Player.Start();
    string shown = Menu().playEnemy.text;
    Player.Enter("toDiego");
    Assert.Equal("LocationUrbanOptimized", Application.loadedLevelName);
    Assert.Equal("Play " + Game().rpg.currentCharacter.firstName, shown);
    Assert.True(Persist.HasStartedAGameEver());
  }

  [Fact]
  public void SummaryAnimatesTheXPAndShowsTheLevelUpAward() {
    StartWithSave(0);
    // Level 1 with 150 XP plus 100 added passes the 200 needed, so the summary should end at level
    // 2 and award TennisBucksToAwardWhenEarnedLevel(2) = 10.
    Game().ui.PaintCourtLocationSummary(Game().rpg.LookupLocation("park"), true, new RenderedCharacter(), 1, 150, 100, 200);
    UniversalUIScript menu = Menu();
    Assert.StartsWith("You beat ", menu.result.text);
    Assert.Equal("+100 XP", menu.exp.text);
    Assert.False(menu.playButton.activeSelf);

    // The bar moves over time, so after half a second it is only checked to lie within a range.
    Application.RunPlayerLoop(0.5f);
    Assert.InRange(menu.expbar.transform.localScale.x, 230, 370);
    Application.RunPlayerLoop(10);
    Assert.Equal("Your Level: 2", menu.yourLevel.text);
    Assert.True(menu.levelUpUI.activeSelf);
    Assert.Equal("Level 2", menu.levelUpUIText.text);
    Assert.Equal("+10", menu.levelUpMoneyText.text);
    Assert.True(menu.playButton.activeSelf);
    Assert.True(menu.apartmentButton.activeSelf);
  }

  [Fact]
  public void MenuShopUnlocksRunFastAndSellsFireballs() {
    StartWithSave(60);
    UniversalUIScript menu = Menu();
    Player.Enter("buyRun");
    Assert.True(menu.runInstalled.activeSelf);
    Assert.True(menu.runFastButton.activeSelf);
    Assert.False(menu.runFastLocked.activeSelf);
    Player.Enter("buyFireball");
    Assert.Equal("You have 10", menu.fireballLabel.text);
    Assert.Equal("You have 20", menu.bucksLabel.text);

    Player.Enter("buyRunFast");
    Assert.True(menu.notEnoughBucksPanel.activeSelf);
    // A refused buy must leave the bucks at the 20 left by the two buys before it.
    Assert.Equal(20, Bridge.CurrencyCount());
  }

  [Fact]
  public void BuyingTheParkUnlocksIt() {
    StartWithSave(5);
    UniversalUIScript menu = Menu();
    Player.Enter("checkLocationLock");
    Assert.Equal("Beat Diego to unlock or Buy Now", menu.parkLabel.text);
    Assert.True(menu.parkBuy.activeSelf);

    Player.Enter("buyPark");
    Assert.True(menu.parkPlay.activeSelf);
    Assert.False(menu.parkBuy.activeSelf);
    Assert.Equal("You have 0", menu.moneyWorld.text);
  }

  [Fact]
  public void PauseResumeAndQuitAMatch() {
    StartMatchWithSave(0);
    // Pausing sets timeScale to 0, so the frame that Enter runs advances no game time; resume must
    // set it back to 1.
    Time.timeScale = 0;
    Game().ui.ShowSuperPause(true);
    Assert.True(PauseMenu().pausePopUp.activeSelf);
    Player.Enter("pushResumeMatch");
    Assert.Equal(1, Time.timeScale);

    Player.Enter("pushQuitMatch");
    Assert.Equal("UniversalUI", Application.loadedLevelName);
    Assert.True(Menu().apartmentPanel.activeSelf);
  }

  [Fact]
  public void PauseShopSellsAndTheSwipeMenuFollowsTheSlots() {
    StartMatchWithSave(30);
    uiPause pause = PauseMenu();
    Player.Enter("buyLob");
    Assert.True(pause.lobInstalled.activeSelf);
    Assert.False(pause.lobButton.activeSelf);
    Assert.Equal("You have 0", pause.bucksLabel.text);

    Player.Enter("setToLob");
    Assert.Equal(3, pause.SwipeObjUpgradeMenu.setThePosition);
    Assert.Equal(3, pause.SwipeControlUpgradeMenu.currentValue);
    Player.Enter("SwipeObjUpgradeOff");
    Assert.False(pause.SwipeObjUpgradeMenu.enabled);
    // Only the SwipeObj is turned off; the SwipeControl beside it stays enabled.
    Assert.True(pause.SwipeControlUpgradeMenu.enabled);
    Player.Enter("SwipeObjUpgradeOn");
    Assert.True(pause.SwipeObjUpgradeMenu.enabled);
  }

  [Fact]
  public void ScoreboardShowsTheScoreAndHidesAfterThreeSeconds() {
    StartMatchWithSave(0);
    Game().ui.ShowScoreboard("", "diego", "Diego", "15", "30", "1", "2", true);
    uiScoreboard board = Scoreboard();
    Assert.True(board.scoreboardPopup.activeSelf);
    Assert.Equal("30", board.humanpoint.text);
    Assert.Equal("15", board.opponentPoints.text);
    Assert.Equal("Diego", board.oppName.text);
    // 2.9 s is 145 frames, still short of three seconds; 0.2 s more is 10 frames, reaching 3.1 s.
    Application.RunPlayerLoop(2.9f);
    Assert.True(board.scoreboardPopup.activeSelf);
    Application.RunPlayerLoop(0.2f);
    Assert.False(board.scoreboardPopup.activeSelf);
  }

  [Fact]
  public void FreeMoneyOpensTheOfferwallAndCallAdsAnInterstitialAfterThreeSeconds() {
    StartWithSave(0);
    TextWriter console = Console.Out;
    StringWriter log = new StringWriter();
    // Debug.Log writes to the console, so the ad requests are read from a captured writer; finally
    // puts the real console back.
    Console.SetOut(log);
    try {
      Player.Enter("freeMoney");
      Assert.Contains("offerwall requested", log.ToString());
      Player.Enter("callAds");
      // Enter already ran one 0.02 s frame, so 2.8 s more reaches 2.82 s, before three seconds;
      // 0.4 s more reaches 3.22 s.
      Application.RunPlayerLoop(2.8f);
      Assert.DoesNotContain("interstitial", log.ToString());
      Application.RunPlayerLoop(0.4f);
      // Exactly one interstitial line: the request fires once, not again on later frames.
      Assert.Single(log.ToString().Split('\n'), line => line.Contains("interstitial requested"));
    }
    finally {
      Console.SetOut(console);
    }
  }

  [Theory]
  [InlineData(WrapMode.Once, 6, 4)]
  [InlineData(WrapMode.Loop, 2, 0)]
  [InlineData(WrapMode.PingPong, 6, 2)]
  public void SplineAnimatorWrapsItsProgress(WrapMode mode, float x, float z) {
    GameObject mover = new GameObject("mover");
    Player.AddScripts(mover, typeof(SplineAnimator));
    SplineAnimator animator = mover.GetComponent<SplineAnimator>();
    // A path 10 long: 6 along x, then 4 along z.
    animator.spline.controlPoints.AddRange(new[] { new Vector3(0, 0, 0), new Vector3(6, 0, 0), new Vector3(6, 0, 4) });
    animator.wrapMode = mode;
    Application.RunPlayerLoop(1.2f);
    // The expected points are where the spline puts params 1, 0.2 and 0.8: 0.2 lies 2 along the
    // first segment, 0.8 lies 2 into the second. These params are 1.2 clamped to 1,
    // Mathf.Repeat(1.2, 1) and Mathf.PingPong(1.2, 1).
    Assert.Equal(x, mover.transform.position.x, 3);
    Assert.Equal(z, mover.transform.position.z, 3);
  }

  [Fact]
  public void SplineAnimatorGravityPullsTheBodyTowardTheSpline() {
    GameObject body = new GameObject("body");
    Player.AddScripts(body, typeof(SplineAnimatorGravity));
    Rigidbody rigidbody = body.AddComponent<Rigidbody>();
    rigidbody.position = new Vector3(0, 2, 0);
    body.GetComponent<SplineAnimatorGravity>().spline.controlPoints.AddRange(new[] { new Vector3(-10, 0, 0), new Vector3(10, 0, 0) });
    Application.RunPlayerLoop(0.02f);
    // One 0.02 s frame with mass 1 makes AddForce add the force times 0.02. The spline lies
    // straight below (0, 2, 0), so the pull is along y only and x stays 0.
    Assert.Equal(-9.81f / 4 * 0.02f, rigidbody.velocity.y, 4);
    Assert.Equal(0, rigidbody.velocity.x, 4);
    // The player loop moves each rigidbody by its velocity times deltaTime in the same frame.
    Assert.True(body.transform.position.y < 2);
  }

  [Fact]
  public void YAnimatorBobsAroundItsStartingHeight() {
    GameObject bob = new GameObject("bob");
    bob.transform.position = new Vector3(3, 1, 0);
    Player.AddScripts(bob, typeof(YAnimator));
    YAnimator animator = bob.GetComponent<YAnimator>();
    animator.yOffset = 2;
    animator.speed = (float)Math.PI / 2;
    Application.RunPlayerLoop(1);
    Assert.Equal(3, bob.transform.position.x, 4);
    // After 1 s at speed π/2, a height of 3 is the start 1 plus the full yOffset 2, the peak of a
    // sine; x must not move.
    Assert.Equal(3, bob.transform.position.y, 3);
  }

  [Fact]
  public void LoadCourtPlaysAtTheCityCourt() {
    Player.Start();
    // Sends OnClick to every active object in the loaded menu, as a tap on the court button would.
    Player.Enter("OnClick");
    Assert.Equal("LocationUrbanOptimized", Application.loadedLevelName);
    Assert.True(Persist.HasStartedAGameEver());
  }
}
