/// <summary>
/// The player or an opponent.
/// </summary>
public abstract class Character {
  public string code;
  public string firstName;
  public string fullName;

  public abstract int Level();
}

/// <summary>
/// An opponent from the roster, at a fixed level.
/// </summary>
public class NPC : Character {
  int level;

  public NPC(string code, string firstName, string fullName, int level) {
    this.code = code;
    this.firstName = firstName;
    this.fullName = fullName;
    this.level = level;
  }

  public override int Level() {
    return level;
  }
}

/// <summary>
/// The player, whose level is kept in the save.
/// </summary>
public class Human : Character {
  public override int Level() {
    return Persist.Level();
  }

  /// <summary>
  /// 200 XP a level: 200 to leave level 1, 400 to leave level 2.
  /// </summary>
  public int TotalXPNeededToAdvance() {
    return 200 * Level();
  }
}
