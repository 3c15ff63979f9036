/*
 * Tests the game's rules through the shared fixture. Most tests seed a save with StartWithSave or
 * StartMatchWithSave, drive the game with Player.Enter commands, and then check UI object states
 * and Bridge queries. The shop test runs once against the main menu and once against the in-match
 * pause menu. The other tests cover court purchase and unlocking, opponent choice, and the six
 * scoreboard update cases.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the features rest on.
/// </summary>
public class RuleTests : GameTest {
  /// <summary>
  /// Both shops: super hit stays locked until topspin is owned, a balance equal to the cost buys,
  /// and too few bucks open the not-enough panel and buy nothing.
  /// </summary>
  [Theory]
  [InlineData(false)]
  [InlineData(true)]
  public void ShopTiersAndTheInclusiveCostCheck(bool inMatch) {
    if (inMatch) {
      StartMatchWithSave(30);
    }
    else {
      StartWithSave(30);
    }
    // dynamic lets the menu and pause types be read through the same field names; the cast to
    // object gives the conditional a single type.
    dynamic shop = inMatch ? (object)PauseMenu() : Menu();
    Assert.True(shop.superHitLocked.activeSelf);
    Assert.True(shop.runFastLocked.activeSelf);

    // Starting at 30 bucks and ending at 0 shows that a balance exactly equal to the cost is
    // accepted.
    Player.Enter("buyTopSpin");
    Assert.Equal(0, Bridge.CurrencyCount());
    Assert.True(shop.topSpinBoostInstalled.activeSelf);
    Assert.False(shop.superHitLocked.activeSelf);
    Assert.True(shop.superHitButton.activeSelf);
    Assert.True(shop.runFastLocked.activeSelf);
    Assert.False(shop.notEnoughBucksPanel.activeSelf);

    // With 0 bucks left, super hit cannot be afforded, so the panel opens and the balance stays at
    // 0.
    Player.Enter("buySuperHit");
    Assert.True(shop.notEnoughBucksPanel.activeSelf);
    Assert.False(Bridge.HasItem("superHitBoost"));
    Assert.Equal(0, Bridge.CurrencyCount());
  }

  [Fact]
  public void ACourtBoughtWithTooFewBucksStaysLocked() {
    StartWithSave(4);
    // Four bucks is too few for the park, so the balance and the lock state must both stay
    // unchanged.
    Player.Enter("buyPark");
    Assert.True(Menu().notEnoughBucksPanelLocation.activeSelf);
    Assert.Equal(4, Bridge.CurrencyCount());
    Assert.False(Bridge.IsLocationUnlocked("park"));
  }

  [Fact]
  public void CourtsUnlockAtTheirLevels() {
    // At level 20 with no bucks, Rome and Tokyo are playable, while the Alps still show their
    // level-40 label.
    StartWithSave(0, 20);
    Player.Enter("checkLocationLock");
    UniversalUIScript menu = Menu();
    Assert.True(menu.romePlay.activeSelf);
    Assert.True(menu.tokyoPlay.activeSelf);
    Assert.Equal("Unlocks at Level 40 or Buy Now", menu.alpsLabel.text);
    Assert.True(menu.parkBuy.activeSelf);
  }

  [Fact]
  public void ChooseCharacterLeavesOutTheOpponentJustPlayedUnlessRepeatsAreAllowed() {
    RPG rpg = new RPG();
    rpg.currentCharacter = rpg.LookupCharacter("diego");
    Location urban = rpg.LookupLocation("urban");
    List<string> withoutRepeat = new List<string>();
    List<string> withRepeat = new List<string>();
    // Sixty draws per mode give diego many chances to appear when repeats are allowed, while the
    // no-repeat list must never contain him.
    for (int i = 0; i < 60; i++) {
      withoutRepeat.Add(urban.ChooseCharacter(rpg, false).code);
      withRepeat.Add(urban.ChooseCharacter(rpg, true).code);
    }
    Assert.DoesNotContain("diego", withoutRepeat);
    Assert.Contains("diego", withRepeat);
  }

  /// <summary>
  /// The six cases: a point to either side, deuce after either side's advantage, a game to either
  /// side; each animates one score.
  /// </summary>
  [Theory]
  [InlineData(true, true, false, "15", "", "", "", "humanObjPoints")]
  [InlineData(false, true, false, "", "15", "", "", "oppObjPoints")]
  [InlineData(true, true, true, "40", "40", "", "", "oppObjPoints")]
  [InlineData(false, true, true, "40", "40", "", "", "humanObjPoints")]
  [InlineData(true, false, false, "Win", "", "15", "", "humanObjGames")]
  [InlineData(false, false, true, "", "Win", "", "15", "oppObjGames")]
  public void UpdateScoreboardCases(bool isHumanVictory, bool isPointUpdate, bool wasAdNowDeuce, string humanPoints,
                                    string oppPoints, string humanGames, string oppGames, string animated) {
    StartMatchWithSave(0);
    // The same inputs are passed for all six cases, so only the flags decide the expected texts,
    // such as "40" on both sides for deuce or "Win" with the "15" moved into games.
    Game().ui.UpdateScoreboard(isHumanVictory, isPointUpdate, wasAdNowDeuce, "15", "", "0");
    uiScoreboard board = Scoreboard();
    Assert.True(board.scoreboardPopup.activeSelf);
    Assert.Equal(new[] { humanPoints, oppPoints, humanGames, oppGames },
                 new[] { board.humanpoint.text, board.opponentPoints.text, board.humangames.text, board.opponentGames.text });
    foreach (string score in new[] { "humanObjPoints", "oppObjPoints", "humanObjGames", "oppObjGames" }) {
      // Each score object is read by reflection from its field name, so only the one named by
      // animated may be playing ScaleAnimation.
      GameObject scoreObject = (GameObject)typeof(uiScoreboard).GetField(score).GetValue(board);
      Assert.Equal(score == animated, scoreObject.animation.IsPlaying("ScaleAnimation"));
    }
  }
}
