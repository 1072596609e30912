// Stand-in for Unity's runtime services: coroutine yields, Time, Input, Debug, Application,
// PlayerPrefs (in memory), Resources (prefabs the host registers, blank art and sound otherwise),
// SceneManager (served by the host's scene builder) and the inspector attribute.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Host;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }

		public bool MoveNext() { return keepWaiting; }

		public void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		private readonly float until;

		public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }

		public override bool keepWaiting { get { return Time.realtimeSinceStartup + 1e-5f < until; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal Engine.Phase phase;
		internal float until;
		internal int frame;
		internal Coroutine waitOn;

		internal void Wait(object y)
		{
			phase = Engine.Phase.Update;
			frame = Time.frameCount + 1;
			until = 0;
			if (y is WaitForFixedUpdate) phase = Engine.Phase.Fixed;
			else if (y is WaitForEndOfFrame) phase = Engine.Phase.EndOfFrame;
			else if (y is WaitForSeconds w) until = Time.time + w.seconds;
			else if (y is Coroutine c) waitOn = c;
		}

		internal bool Ready()
		{
			if (phase != Engine.Phase.Update) return true;
			if (Time.frameCount < frame || Time.time + 1e-5f < until) return false;
			return waitOn == null || waitOn.done;
		}
	}

	public static class Time
	{
		private static float scale = 1f;
		internal static bool inFixedStep;

		public static float time { get; private set; }

		public static float unscaledTime { get; private set; }

		/// <summary>
		/// Advances only with frames, by 0.02 each, so it stands still within a frame. In Unity it
		/// follows the real clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }

		public static int frameCount { get; private set; }

		/// <summary>
		/// Fixed at 0.02 and read-only in this stub, unlike Unity, where the fixed step can be set.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }

		public static float unscaledDeltaTime { get { return 0.02f; } }

		/// <summary>Inside FixedUpdate this is the fixed step, as in Unity.</summary>
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : 0.02f * scale; } }

		public static float timeScale { get { return scale; } set { scale = value; } }

		internal static void BeginFrame()
		{
			frameCount++;
			time += 0.02f * scale;
			unscaledTime += 0.02f;
		}

		internal static void Reset()
		{
			scale = 1f; time = 0; unscaledTime = 0; frameCount = 0; inFixedStep = false;
		}
	}

	public static class Input
	{
		private static bool down;

		public static Vector3 mousePosition { get; private set; }

		/// <summary>
		/// Any button other than 0 always reads as released. Unity also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && down; }

		/// <summary>Host: the pointer's screen position and whether it is pressed.</summary>
		public static void SetPointer(Vector3 screenPosition, bool pressed)
		{
			mousePosition = screenPosition;
			down = pressed;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum RuntimePlatform { IPhonePlayer, Android }

	public static class Application
	{
		/// <summary>Android unless a test sets another platform.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		/// <summary>
		/// Prints the address instead of opening it, unlike Unity, which hands it to the system.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static string GetString(string key) { return GetString(key, string.Empty); }

		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

		public static void SetString(string key, string value) { values[key] = value; }

		public static void DeleteKey(string key) { values.Remove(key); }

		public static void DeleteAll() { values.Clear(); }

		/// <summary>Host: every saved key and value.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All { get { return new SortedDictionary<string, object>(values, StringComparer.Ordinal); } }
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Host: serves an asset (a prefab GameObject, a clip...) under a path.</summary>
		public static void Register(string path, Object asset) { assets[path] = asset; }

		internal static void Clear() { assets.Clear(); }

		public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }

		/// <summary>An unknown sprite or clip is a blank placeholder named after its path.</summary>
		public static T Load<T>(string path) where T : Object
		{
			if (Load(path) is T found) return found;
			// Unity returns null for a path with no asset. Here only types other than Sprite and
			// AudioClip do.
			Object blank = null;
			if (typeof(T) == typeof(Sprite)) blank = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
			if (typeof(T) == typeof(AudioClip)) blank = new AudioClip();
			if (blank == null) return null;
			blank.name = path;
			assets[path] = blank;
			return (T)blank;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }

		public string name { get; }

		public int buildIndex { get; }
	}

	public static class SceneManager
	{
		internal static Scene active;

		public static Scene GetActiveScene() { return active; }

		/// <summary>The scene is built at the end of this frame, after every other object is destroyed.</summary>
		public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName, Engine.SceneIndex(sceneName)); }

		public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(Engine.SceneName(sceneBuildIndex), sceneBuildIndex); }
	}
}
