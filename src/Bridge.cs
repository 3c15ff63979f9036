using UnityEngine;

/// <summary>
/// What the menus ask of the game state, over the save.
/// </summary>
public static class Bridge {
  /// <summary>
  /// XP gained toward the next level.
  /// </summary>
  public static int HumanXP() {
    return Persist.XP();
  }

  public static int CurrencyCount() {
    return Persist.Bucks();
  }

  public static void AddGrindCurrency(int amount) {
    Persist.SetBucks(Persist.Bucks() + amount);
  }

  public static bool HasItem(string item) {
    return Persist.NumberOfItem(item) > 0;
  }

  public static int NumberOfOwnedOfItem(string item) {
    return Persist.NumberOfItem(item);
  }

  public static void UnlockLocation(string locCode) {
    Persist.UnlockLocation(locCode);
  }

  /// <summary>
  /// The city court is always open; a court is open once bought or unlocked, and Rome, Tokyo and
  /// the Alps also from levels 10, 20 and 40.
  /// </summary>
  public static bool IsLocationUnlocked(string locCode) {
    int level = TennisLib.Human().Level();
    return locCode == "urban" || Persist.IsLocationUnlocked(locCode) || (locCode == "rome" && level >= 10)
      || (locCode == "tokyo" && level >= 20) || (locCode == "alps" && level >= 40);
  }

  public static void ResumeAPausedGame() {
    Time.timeScale = 1;
  }
}
