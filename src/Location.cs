using System.Collections.Generic;

/// <summary>
/// A court: its code, the scene a match there loads, and the opponents who play there.
/// </summary>
public class Location {
  static System.Random random = new System.Random();
  public string code;
  public string scene;
  List<string> characterCodes;

  public Location(string code, string scene, params string[] characterCodes) {
    this.code = code;
    this.scene = scene;
    this.characterCodes = new List<string>(characterCodes);
  }

  public List<string> AllAvailableCharacterCodes() {
    return new List<string>(characterCodes);
  }

  /// <summary>
  /// Picks an opponent at random; unless mayRepeat, not the one just played where the court has
  /// another.
  /// </summary>
  public NPC ChooseCharacter(RPG rpg, bool mayRepeat) {
    List<string> codes = AllAvailableCharacterCodes();
    if (!mayRepeat && rpg.currentCharacter != null && codes.Count > 1) {
      codes.Remove(rpg.currentCharacter.code);
    }
    return rpg.LookupCharacter(codes[random.Next(codes.Count)]);
  }
}
