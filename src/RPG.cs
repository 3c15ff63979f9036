/*
 * Holds the fixed roster: six courts, each naming the scene a match there loads and the codes of
 * its opponents, and 21 opponents with their levels. LookupLocation and LookupCharacter search
 * these lists by code and return null when no entry matches. currentLocation and currentCharacter
 * hold the chosen court and opponent; StartUpMatch reads currentLocation, so it must be set first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The roster of courts and opponents, the match about to be played, and the rules of rewards.
/// </summary>
public class RPG {
  /// <summary>
  /// Player.Start builds a fresh RPG only to register each court's scene, so a scene named here
  /// must exist there. Every code after the scene must match an NPC code below, or LookupCharacter
  /// returns null for it.
  /// </summary>
  public List<Location> locations = new List<Location> {
    new Location("urban", "LocationUrbanOptimized", "diego", "skater", "tommy", "nick"),
    new Location("park", "LocationParkOptimized", "george", "soccerGirl", "preppy", "clovis"),
    new Location("club", "LocationClubOptimized", "businessman", "michelle", "darcy", "viviane"),
    new Location("rome", "LocationRomeOptimized", "gladiator", "einstein", "fashionWoman"),
    new Location("tokyo", "LocationTokyoOptimized", "aki", "ninja", "mangaBoy"),
    new Location("alps", "LocationAlpsOptimized", "skier", "mountainClimber", "leiderhosen"),
  };

  /// <summary>
  /// Levels rise along the courts, and Bridge opens Rome, Tokyo and the Alps from levels 10, 20 and
  /// 40.
  /// </summary>
  List<NPC> characters = new List<NPC> {
    new NPC("diego", "Diego", "Diego Ramos", 1),
    new NPC("skater", "Jessie", "Jessie Lane", 2),
    new NPC("tommy", "Tommy", "Tommy Walsh", 3),
    new NPC("nick", "Nick", "Nick Porter", 4),
    new NPC("george", "George", "George Hill", 5),
    new NPC("soccerGirl", "Soccerplayer", "The Soccer Player", 6),
    new NPC("preppy", "Preppy", "The Preppy", 7),
    new NPC("clovis", "Clovis", "Clovis Martin", 8),
    new NPC("businessman", "Businessman", "The Businessman", 9),
    new NPC("michelle", "Michelle", "Michelle Grant", 10),
    new NPC("darcy", "Darcy", "Darcy Bell", 11),
    new NPC("viviane", "Viviane", "Viviane Roux", 12),
    new NPC("gladiator", "Gladiator", "The Gladiator", 14),
    new NPC("einstein", "Einstein", "Einstein", 16),
    new NPC("fashionWoman", "Fashionista", "The Fashionista", 18),
    new NPC("aki", "Aki", "Aki Tanaka", 22),
    new NPC("ninja", "Ninja", "The Ninja", 26),
    new NPC("mangaBoy", "Mangaboy", "The Manga Boy", 30),
    new NPC("skier", "Skier", "The Skier", 40),
    new NPC("mountainClimber", "Mountainclimber", "The Mountain Climber", 45),
    new NPC("leiderhosen", "Leiderhosen", "Leiderhosen", 50),
  };

  public Location currentLocation;
  public NPC currentCharacter;

  public Location LookupLocation(string code) {
    return locations.Find(l => l.code == code);
  }

  public NPC LookupCharacter(string code) {
    return characters.Find(c => c.code == code);
  }

  /// <summary>
  /// Marks the save before loading, so the flag is set even if the match is never finished; a null
  /// currentLocation throws here.
  /// </summary>
  public void StartUpMatch() {
    Persist.SetHasStartedAGame();
    Application.LoadLevel(currentLocation.scene);
  }

  /// <summary>
  /// Action 2 is the player starting play at a court.
  /// </summary>
  public void ActionTap(int action) {
    // Every other action number is ignored.
    if (action == 2) {
      Persist.SetHasStartedAGame();
    }
  }

  /// <summary>
  /// Reaching level 2 awards 10 bucks, the "+10" that the summary test expects.
  /// </summary>
  public int TennisBucksToAwardWhenEarnedLevel(int level) {
    return 5 * level;
  }
}
