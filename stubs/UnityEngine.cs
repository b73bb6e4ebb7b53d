// Stand-in for the Unity engine: only the members that the scripts in src/ call, and Engine, a
// frame loop that runs the scripts of one scene the way the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class GameObject {
	public string name;
	public GameObject parent;
	public List<GameObject> children = new();
	public List<MonoBehaviour> scripts = new();
	public bool activeSelf = true;
	internal bool destroyed;

	public GameObject(string name, GameObject parent = null)
	{
		this.name = name;
		this.parent = parent;
		parent?.children.Add(this);
		Engine.objects.Add(this);
	}

	public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

	public void SetActive(bool value) => activeSelf = value;

	public T AddComponent<T>() where T : MonoBehaviour, new()
	{
		var script = new T { gameObject = this };
		scripts.Add(script);
		return script;
	}

	public void SendMessage(string method)
	{
		foreach (var script in scripts)
			script.Call(method);
	}

	public void BroadcastMessage(string method)
	{
		SendMessage(method);
		foreach (var child in children)
			if (child.activeInHierarchy)
				child.BroadcastMessage(method);
	}
}

public class MonoBehaviour {
	public GameObject gameObject;
	internal bool started;

	// Start, Update and messages may be private.
	internal void Call(string method)
	{
		GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public void StartCoroutine(IEnumerator routine)
	{
		// As in the engine, a coroutine runs at once up to its first yield.
		if (routine.MoveNext())
			Engine.routines.Add(routine, gameObject);
	}

	public void BroadcastMessage(string method) => gameObject.BroadcastMessage(method);

	public static T FindObjectOfType<T>() where T : MonoBehaviour => Engine.Scripts().OfType<T>().FirstOrDefault(script => script.gameObject.activeInHierarchy);

	public static void Destroy(GameObject target) => target.destroyed = true;

	public static void print(object message) => Console.Error.WriteLine(message);
}

// The engine's loop over the one scene it holds; the host hands it the code that builds a scene.
public static class Engine {
	// Builds the scene for a build index and gives its name.
	public static Func<int, string> scenes;
	public static List<GameObject> objects = new();
	internal static Dictionary<IEnumerator, GameObject> routines = new();
	internal static int? next;

	// Runs one frame of the given real seconds, with a UI click after its Starts; true when a
	// scene was loaded at its end.
	public static bool Frame(float seconds, string click = null)
	{
		Time.deltaTime = seconds * Time.timeScale;
		Starts();
		if (click != null) {
			foreach (var o in objects.ToArray())
				if (o.activeInHierarchy)
					o.SendMessage(click);
			// What the click showed starts before any Update.
			Starts();
		}
		foreach (var script in Scripts())
			if (script.gameObject.activeInHierarchy) {
				Start(script);
				script.Call("Update");
			}
		foreach (var routine in routines.Keys.ToArray()) {
			// A wait counts scaled time, so it never ends at time scale 0.
			if (routine.Current is WaitForSeconds wait && (wait.seconds -= Time.deltaTime) > 0)
				continue;
			// As in the engine, a coroutine ends with its object.
			if (routines[routine].destroyed || !routine.MoveNext())
				routines.Remove(routine);
		}
		foreach (var o in objects)
			o.children.RemoveAll(child => child.destroyed);
		objects.RemoveAll(o => o.destroyed);
		Input.down.Clear();
		if (next == null)
			return false;
		// Statics, the time scale, sound and PlayerPrefs outlive the scene, as in the engine.
		objects.Clear();
		routines.Clear();
		Application.loadedLevel = next.Value;
		next = null;
		Application.loadedLevelName = scenes(Application.loadedLevel);
		return true;
	}

	internal static MonoBehaviour[] Scripts() => objects.SelectMany(o => o.scripts).ToArray();

	static void Starts()
	{
		foreach (var script in Scripts())
			Start(script);
	}

	// Start runs once, when its object is first active in the hierarchy.
	static void Start(MonoBehaviour script)
	{
		if (!script.started && script.gameObject.activeInHierarchy) {
			script.started = true;
			script.Call("Start");
		}
	}
}

public class WaitForSeconds {
	internal float seconds;

	public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public enum KeyCode { Escape }

public static class Input {
	// Keys down in this frame: the host presses them, and the frame's end lets them go.
	public static HashSet<KeyCode> down = new();

	public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}

public static class Application {
	public static int loadedLevel { get; internal set; }
	public static string loadedLevelName { get; internal set; }

	// Takes effect at the end of the frame.
	public static void LoadLevel(int index) => Engine.next = index;
}

public static class Time {
	public static float timeScale = 1;
	public static float deltaTime { get; internal set; }
}

public static class Screen { public static int sleepTimeout; }

public static class SleepTimeout { public const int NeverSleep = -1; }

public static class AudioListener { public static bool pause; }

public static class PlayerPrefs {
	static Dictionary<string, int> values = new();

	public static void SetInt(string key, int value) => values[key] = value;

	public static int GetInt(string key) => values.GetValueOrDefault(key);
}

public static class Mathf {
	public static float Floor(float f) => MathF.Floor(f);
}
}

namespace UnityEngine.UI {

public class Text : MonoBehaviour { public string text; }
}
