using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh player and an empty save in a file of its own.
/// </summary>
public abstract class GameTest {
  protected GameTest() {
    Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "tennis-tests-prefs.txt"));
    Application.Quit();
    PlayerPrefs.DeleteAll();
  }

  protected static GameManager Game() {
    return TennisLib.GameManager();
  }

  protected static UniversalUIScript Menu() {
    return (UniversalUIScript)GameObject.Find("UI Root (2D)").GetComponent("UniversalUIScript");
  }

  protected static uiPause PauseMenu() {
    return (uiPause)GameObject.Find("UiPauseRoot").GetComponent("uiPause");
  }

  protected static uiScoreboard Scoreboard() {
    return (uiScoreboard)GameObject.Find("UiPauseRoot").GetComponent("uiScoreboard");
  }

  /// <summary>
  /// A later launch, from a save where a match was played, at the given bucks, level and XP.
  /// </summary>
  protected static void StartWithSave(int bucks, int level = 1, int xp = 0) {
    PlayerPrefs.SetInt("startedAGame", 1);
    PlayerPrefs.SetInt("bucks", bucks);
    PlayerPrefs.SetInt("level", level);
    PlayerPrefs.SetInt("xp", xp);
    Player.Start();
  }

  /// <summary>
  /// The court scene of a match started from the city court.
  /// </summary>
  protected static void StartMatchWithSave(int bucks) {
    StartWithSave(bucks);
    Player.Enter("toCityCourt");
    Player.Enter("toDiego");
  }
}
