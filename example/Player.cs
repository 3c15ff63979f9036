// The Unity player's part, and no more: registers the scenes, loads the first, then turns each
// line typed on standard input into a tap, a wait or a look at the screen, and runs a frame after it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Player {
  public static void Main() {
    Start();
    string line;
    while ((line = Console.ReadLine()) != null) {
      try {
        Console.Write(Enter(line.Trim()));
      }
      catch (Exception e) {
        // As the Unity player does, a script's exception is logged and the game goes on.
        Debug.Log(e);
      }
    }
  }

  /// <summary>
  /// Registers the scenes and loads the first, whose GameManager paints the launch menu in the
  /// first frame.
  /// </summary>
  public static void Start() {
    Application.AddScene("GameManager", delegate() {
      AddScripts(new GameObject("GameManager"), typeof(GameManager));
    });
    Application.AddScene("UniversalUI", delegate() {
      AddScripts(new GameObject("UI Root (2D)"), typeof(UniversalUIScript));
      AddScripts(new GameObject("loadCourt"), typeof(loadCourt));
    });
    foreach (Location court in new RPG().locations) {
      Application.AddScene(court.scene, delegate() {
        new GameObject("UI Root (2D)");
        AddScripts(new GameObject("UiPauseRoot"), typeof(uiPause), typeof(uiScoreboard));
      });
    }
    Application.LoadLevel("GameManager");
    Application.RunPlayerLoop(0);
  }

  /// <summary>
  /// Adds the scripts to go and fills each inspector slot with a child object named after the
  /// field, holding an Animation and the field's component; scripts share a slot of the same name.
  /// Slots that are game objects (panels, buttons, markers) start hidden, as in the scenes.
  /// </summary>
  public static void AddScripts(GameObject go, params Type[] scripts) {
    Dictionary<string, GameObject> slots = new Dictionary<string, GameObject>();
    foreach (Type script in scripts) {
      Component added = go.AddComponent(script);
      foreach (FieldInfo field in script.GetFields()) {
        Type type = field.FieldType;
        if (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component))) {
          continue;
        }
        GameObject child;
        if (!slots.TryGetValue(field.Name, out child)) {
          child = slots[field.Name] = new GameObject(field.Name);
          child.transform.parent = go.transform;
          child.AddComponent<Animation>();
          child.SetActive(type != typeof(GameObject));
        }
        field.SetValue(added, type == typeof(GameObject) ? child : child.GetComponent(type) ?? child.AddComponent(type));
      }
    }
  }

  /// <summary>
  /// One typed line: "show", "wait S", or a method name sent to every active object that has it,
  /// as an NGUI button would. A frame runs after it.
  /// </summary>
  public static string Enter(string line) {
    string shown = "";
    if (line == "show") {
      shown = Show();
    }
    else if (line.StartsWith("wait ")) {
      Application.RunPlayerLoop(float.Parse(line.Substring(5), CultureInfo.InvariantCulture));
    }
    else if (line != "") {
      foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject))) {
        go.SendMessage(line);
      }
    }
    Application.RunPlayerLoop(0);
    return shown;
  }

  /// <summary>
  /// The level's name, the active objects, and the text of each active label.
  /// </summary>
  public static string Show() {
    List<string> lines = new List<string> { "level: " + Application.loadedLevelName };
    List<string> names = new List<string>();
    foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject))) {
      names.Add(go.name);
    }
    lines.Add("active: " + string.Join(", ", names));
    foreach (UILabel label in Object.FindObjectsOfType(typeof(UILabel))) {
      lines.Add(label.name + ": " + label.text);
    }
    return string.Join("\n", lines) + "\n";
  }
}
