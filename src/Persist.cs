using UnityEngine;

/// <summary>
/// The save, kept in PlayerPrefs: the player's level and XP, bucks, items owned, courts bought and
/// whether a game was ever started.
/// </summary>
public static class Persist {
  public static bool HasStartedAGameEver() {
    return PlayerPrefs.GetInt("startedAGame") == 1;
  }

  public static void SetHasStartedAGame() {
    PlayerPrefs.SetInt("startedAGame", 1);
  }

  public static int Level() {
    return PlayerPrefs.GetInt("level", 1);
  }

  public static int XP() {
    return PlayerPrefs.GetInt("xp");
  }

  public static int Bucks() {
    return PlayerPrefs.GetInt("bucks");
  }

  public static void SetBucks(int bucks) {
    PlayerPrefs.SetInt("bucks", bucks);
  }

  public static int NumberOfItem(string item) {
    return PlayerPrefs.GetInt("item." + item);
  }

  public static void AndroidSetBoughtSomeOf(string item, int count) {
    PlayerPrefs.SetInt("item." + item, NumberOfItem(item) + count);
  }

  public static void AndroidSetHasItem(string item) {
    PlayerPrefs.SetInt("item." + item, 1);
  }

  public static bool IsLocationUnlocked(string locCode) {
    return PlayerPrefs.GetInt("unlocked." + locCode) == 1;
  }

  public static void UnlockLocation(string locCode) {
    PlayerPrefs.SetInt("unlocked." + locCode, 1);
  }
}
