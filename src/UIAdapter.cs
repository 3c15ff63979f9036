using UnityEngine;

/// <summary>
/// What the game asks of its menus and in-match UI. LoadLevelAndThen keeps a callback that runs
/// once, after the level has loaded and SetupSceneAfterLoad has run.
/// </summary>
public abstract class UIAdapter {
  System.Action afterLoad;

  public abstract void SetupSceneAfterLoad();
  public abstract void PaintMenuAtApartment();
  public abstract void PaintMenuAtCityCourt();
  public abstract void PaintCourtLocationSummary(Location loc, bool didHumanWin, RenderedCharacter summaryCharacter,
                                                 int yourLevelBeforeAddingAnyXP, int yourXPBeforeAddingAnyXP,
                                                 int addedXP, int totalXPToLevelUp);
  public abstract void ShowSuperPause(bool showQuitMatchButton);
  public abstract void ShowScoreboard(string msg, string oppCode, string oppName, string oppPoints, string humanPoints,
                                      string oppGames, string humanGames, bool needsUpdate);
  public abstract void UpdateScoreboard(bool isHumanVictory, bool isPointUpdate, bool wasAdNowDeuce, string newVal,
                                        string message, string previousOpponentPoints);

  protected void LoadLevelAndThen(string level, System.Action then) {
    afterLoad = then;
    Application.LoadLevel(level);
  }

  /// <summary>
  /// GameManager calls this after every level load.
  /// </summary>
  public void LevelWasLoaded() {
    SetupSceneAfterLoad();
    System.Action then = afterLoad;
    afterLoad = null;
    if (then != null) {
      then();
    }
  }
}
