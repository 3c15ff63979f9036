// Stand-in for Unity's PlayerPrefs: the save is a text file of key=value lines at the path that the
// environment setting PLAYERPREFS_FILE names (PlayerPrefs.txt in the working folder when unset).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

  public static class PlayerPrefs {
    static string FilePath {
      get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
    }

    static Dictionary<string, string> Read() {
      Dictionary<string, string> prefs = new Dictionary<string, string>();
      if (File.Exists(FilePath)) {
        foreach (string line in File.ReadAllLines(FilePath)) {
          int eq = line.IndexOf('=');
          if (eq > 0) {
            prefs[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
          }
        }
      }
      return prefs;
    }

    public static int GetInt(string key, int defaultValue = 0) {
      string value;
      return Read().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
    }

    public static void SetInt(string key, int value) {
      Dictionary<string, string> prefs = Read();
      prefs[key] = value.ToString();
      File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static void DeleteAll() {
      File.Delete(FilePath);
    }
  }
}
