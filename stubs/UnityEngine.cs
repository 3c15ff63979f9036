// Stand-in for the Unity engine (UnityEngine): the objects, components, coroutines and player loop
// that the scripts call, run without Unity. Beside Unity's own calls, a host registers its scenes
// with Application.AddScene and runs the loop with Application.RunPlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

  public class Object {
    public string name;

    public static void DontDestroyOnLoad(Object target) {
      GameObject go = target as GameObject ?? ((Component)target).gameObject;
      go.kept = true;
    }

    /// <summary>
    /// The active game objects of the given type, or the components of that type on them.
    /// </summary>
    public static Object[] FindObjectsOfType(Type type) {
      List<Object> found = new List<Object>();
      foreach (GameObject go in GameObject.all.ToArray()) {
        if (!go.activeInHierarchy) {
          continue;
        }
        if (type.IsInstanceOfType(go)) {
          found.Add(go);
        }
        found.AddRange(go.components.FindAll(type.IsInstanceOfType));
      }
      return found.ToArray();
    }

    public override string ToString() {
      return name + " (" + GetType().Name + ")";
    }
  }

  public class GameObject : Object {
    internal static List<GameObject> all = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    internal bool kept;
    internal bool destroyed;
    bool active = true;
    public Transform transform;

    public GameObject(string name) {
      this.name = name;
      transform = AddComponent<Transform>();
      all.Add(this);
    }

    public bool activeSelf { get { return active; } }

    public bool activeInHierarchy {
      get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    public void SetActive(bool value) {
      active = value;
    }

    public Animation animation { get { return GetComponent<Animation>(); } }

    public static GameObject Find(string name) {
      return all.Find(go => go.name == name && go.activeInHierarchy);
    }

    public Component AddComponent(Type type) {
      Component c = (Component)Activator.CreateInstance(type);
      c.gameObject = this;
      c.name = name;
      components.Add(c);
      return c;
    }

    public T AddComponent<T>() where T : Component {
      return (T)AddComponent(typeof(T));
    }

    public Component GetComponent(Type type) {
      return components.Find(type.IsInstanceOfType);
    }

    public T GetComponent<T>() where T : Component {
      return (T)GetComponent(typeof(T));
    }

    public Component GetComponent(string type) {
      return components.Find(c => c.GetType().Name == type);
    }

    /// <summary>
    /// Calls the method, public or private, on every script of this object that has it, passing
    /// value where the method takes one.
    /// </summary>
    public void SendMessage(string methodName, object value = null) {
      foreach (Component c in components.ToArray()) {
        MonoBehaviour script = c as MonoBehaviour;
        if (script != null && !destroyed) {
          script.Call(methodName, value);
        }
      }
    }
  }

  public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
  }

  public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Transform parent;
  }

  public class Behaviour : Component {
    public bool enabled = true;
  }

  public class MonoBehaviour : Behaviour {
    internal bool started;

    /// <summary>
    /// Runs the routine to its first yield at once; the player loop goes on with it.
    /// </summary>
    public Coroutine StartCoroutine(IEnumerator routine) {
      Coroutine c = new Coroutine(this, routine);
      c.Step();
      return c;
    }

    internal void Call(string methodName, object value) {
      MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      if (m != null) {
        object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
        m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
      }
    }
  }

  /// <summary>
  /// A started coroutine: steps at most once a frame, when its wait is over, and ends with its
  /// object.
  /// </summary>
  public class Coroutine {
    internal static List<Coroutine> running = new List<Coroutine>();
    MonoBehaviour owner;
    IEnumerator routine;
    float resumeAt;
    int steppedInFrame;

    internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
      this.owner = owner;
      this.routine = routine;
    }

    internal void Step() {
      steppedInFrame = Time.frameCount;
      running.Remove(this);
      if (routine.MoveNext()) {
        WaitForSeconds wait = routine.Current as WaitForSeconds;
        resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
        running.Add(this);
      }
    }

    internal static void StepDue() {
      foreach (Coroutine c in running.ToArray()) {
        if (c.owner.gameObject.destroyed) {
          running.Remove(c);
        }
        else if (c.steppedInFrame < Time.frameCount && Time.time >= c.resumeAt) {
          c.Step();
        }
      }
    }
  }

  public class WaitForSeconds {
    internal float seconds;

    public WaitForSeconds(float seconds) {
      this.seconds = seconds;
    }
  }

  public class Rigidbody : Component {
    public float mass = 1;
    public Vector3 velocity;

    public Vector3 position {
      get { return transform.position; }
      set { transform.position = value; }
    }

    /// <summary>
    /// A force over the current step, as Unity's default ForceMode.Force.
    /// </summary>
    public void AddForce(Vector3 force) {
      velocity = velocity + force * (Time.deltaTime / mass);
    }
  }

  public class Animation : Behaviour {
    string playing;

    public bool Play(string clip) {
      playing = clip;
      return true;
    }

    public bool IsPlaying(string clip) {
      return playing == clip;
    }
  }

  public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

  public static class Time {
    public static float time;
    public static float deltaTime;
    public static float timeScale = 1;
    public static int frameCount;
  }

  public static class Debug {
    public static void Log(object message) {
      Console.WriteLine(message);
    }
  }

  public static class Application {
    const float fixedStep = 0.02f;
    static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    public static string loadedLevelName;

    /// <summary>
    /// The host's part: build makes the objects of the scene called name.
    /// </summary>
    public static void AddScene(string name, Action build) {
      scenes[name] = build;
    }

    /// <summary>
    /// Drops every object not kept, builds the scene, wakes its active objects, then sends
    /// OnLevelWasLoaded to every object; as in Unity, not on the first load.
    /// </summary>
    public static void LoadLevel(string name) {
      bool first = loadedLevelName == null;
      foreach (GameObject go in GameObject.all) {
        go.destroyed = !go.kept;
      }
      GameObject.all.RemoveAll(go => go.destroyed);
      int from = GameObject.all.Count;
      scenes[name]();
      loadedLevelName = name;
      foreach (GameObject go in GameObject.all.GetRange(from, GameObject.all.Count - from)) {
        if (go.activeInHierarchy) {
          go.SendMessage("Awake");
        }
      }
      if (!first) {
        int level = new List<string>(scenes.Keys).IndexOf(name);
        foreach (GameObject go in GameObject.all.ToArray()) {
          go.SendMessage("OnLevelWasLoaded", level);
        }
      }
    }

    /// <summary>
    /// Ends the player: every object, kept or not, and every coroutine go, and the clock restarts.
    /// </summary>
    public static void Quit() {
      foreach (GameObject go in GameObject.all) {
        go.destroyed = true;
      }
      GameObject.all.Clear();
      Coroutine.running.Clear();
      loadedLevelName = null;
      Time.time = 0;
      Time.timeScale = 1;
    }

    /// <summary>
    /// The host's part: runs frames of 0.02 s for the given game seconds, one at least. Each frame
    /// starts new scripts, runs FixedUpdate and moves the rigidbodies, runs Update, then the
    /// coroutines that are due, on active objects and enabled scripts.
    /// </summary>
    public static void RunPlayerLoop(float seconds) {
      int frames = Math.Max(1, (int)Math.Round(seconds / fixedStep));
      for (int i = 0; i < frames; i++) {
        Time.frameCount++;
        Time.deltaTime = fixedStep * Time.timeScale;
        Time.time += Time.deltaTime;
        foreach (MonoBehaviour script in Scripts()) {
          if (!script.started) {
            script.started = true;
            script.Call("Start", null);
          }
        }
        foreach (MonoBehaviour script in Scripts()) {
          script.Call("FixedUpdate", null);
        }
        foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody))) {
          body.position = body.position + body.velocity * Time.deltaTime;
        }
        foreach (MonoBehaviour script in Scripts()) {
          script.Call("Update", null);
        }
        Coroutine.StepDue();
      }
    }

    static IEnumerable<MonoBehaviour> Scripts() {
      foreach (MonoBehaviour script in Object.FindObjectsOfType(typeof(MonoBehaviour))) {
        if (script.enabled && script.gameObject.activeInHierarchy) {
          yield return script;
        }
      }
    }
  }
}
