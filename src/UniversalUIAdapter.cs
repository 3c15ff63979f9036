/*
 * Implements the UIAdapter calls by forwarding them either to the UniversalUIScript in the
 * "UniversalUI" scene or to the pause and scoreboard components on the "UiPauseRoot" object. Each
 * paint method passes LoadLevelAndThen a scene name and a delegate that calls into script. That
 * delegate therefore relies on SetupSceneAfterLoad having already found and stored the component.
 * The pause and scoreboard methods look up their object again on every call rather than caching
 * it.
 */
using UnityEngine;

class UniversalUIAdapter : UIAdapter {
  /// <summary>
  /// Set only by SetupSceneAfterLoad and null until then; every paint delegate dereferences it.
  /// </summary>
  UniversalUIScript script;

  public UniversalUIAdapter() : base() {
  }

  public override void SetupSceneAfterLoad() {
    // GameObject.Find sees only active objects, so the loaded scene must hold an active "UI Root
    // (2D)" carrying a UniversalUIScript, or this throws.
    script = (UniversalUIScript)GameObject.Find("UI Root (2D)").GetComponent("UniversalUIScript");
  }

  public override void PaintMenuAtApartment() {
    LoadLevelAndThen("UniversalUI", delegate() {
      script.PaintMenuAtApartment();
      });
  }

  public override void PaintMenuAtCityCourt() {
    LoadLevelAndThen("UniversalUI", delegate() {
      script.PaintMenuAtLocation("urban");
    });
  }

  public override void PaintCourtLocationSummary(Location loc, bool didHumanWin, RenderedCharacter summaryCharacter,
                                         int yourLevelBeforeAddingAnyXP, int yourXPBeforeAddingAnyXP,
                                         int addedXP, int totalXPToLevelUp)
  {
    LoadLevelAndThen("UniversalUI", delegate() {
      script.PaintCourtLocationSummary(loc, didHumanWin, summaryCharacter, yourLevelBeforeAddingAnyXP, yourXPBeforeAddingAnyXP, addedXP, totalXPToLevelUp);
    });
  }

  public override void ShowSuperPause(bool showQuitMatchButton) {
    Debug.Log("show super pause!");
    // Found by name on each call; if no active object has this name, pauseRoot is null and the
    // next line throws.
    GameObject pauseRoot = GameObject.Find("UiPauseRoot");
    uiPause pauseMenu = (uiPause)pauseRoot.GetComponent("uiPause");
    pauseMenu.Pause();
  }

  public override void ShowScoreboard(string msg, string oppCode, string oppName, string oppPoints, string humanPoints, 
                                  string oppGames, string humanGames, bool needsUpdate) {
    GameObject pauseRoot = GameObject.Find("UiPauseRoot");
    uiScoreboard scoreboard = (uiScoreboard)pauseRoot.GetComponent("uiScoreboard");
    scoreboard.msgA = msg;
    scoreboard.oppCodeA = oppCode;
    scoreboard.oppNameA = oppName;
    scoreboard.oppPointsA = oppPoints;
    scoreboard.humanPointsA = humanPoints;
    scoreboard.oppGamesA = oppGames;
    scoreboard.humanGamesA = humanGames;
    scoreboard.showScoreboard();
  }

  public override void UpdateScoreboard(bool isHumanVictory, bool isPointUpdate, bool wasAdNowDeuce, string newVal, string message, string previousOpponentPoints) {
    GameObject pauseRoot = GameObject.Find("UiPauseRoot");
    uiScoreboard scoreboard = (uiScoreboard)pauseRoot.GetComponent("uiScoreboard");
    // The six branches cover every input. Point updates split on who won the point and on
    // wasAdNowDeuce, while game updates ignore wasAdNowDeuce. On deuce, newVal is unused: both
    // sides are written as "40", and the animation played belongs to the side that did not win the
    // point.
    if (isHumanVictory && isPointUpdate && !wasAdNowDeuce) {
      scoreboard.humanPointsA = newVal;
      scoreboard.updateScore();
      scoreboard.animationPlayerScore();
    } else if (!isHumanVictory && isPointUpdate && !wasAdNowDeuce) {
      scoreboard.oppPointsA = newVal;
      scoreboard.updateScore();
      scoreboard.animationOppScore();
    } else if (isHumanVictory && isPointUpdate && wasAdNowDeuce) {
      scoreboard.humanPointsA = "40";
      scoreboard.oppPointsA = "40";
      scoreboard.updateScore();
      scoreboard.animationOppScore();
    } else if (!isHumanVictory && isPointUpdate && wasAdNowDeuce) {
      scoreboard.humanPointsA = "40";
      scoreboard.oppPointsA = "40";
      scoreboard.updateScore();
      scoreboard.animationPlayerScore();
    } else if (isHumanVictory && !isPointUpdate) {
      scoreboard.humanPointsA = "Win";
      scoreboard.humanGamesA = newVal;
      scoreboard.updateScore();
      scoreboard.animationPlayerGames();
    } else if (!isHumanVictory && !isPointUpdate) {
      scoreboard.oppPointsA = "Win";
      scoreboard.oppGamesA = newVal;
      scoreboard.updateScore();
      scoreboard.animationOppGames();
    }
  }

}
