// Stand-in for the Unity engine (not the engine): time, input, GUI, screen, application, player
// preferences, log, file loading and the attributes the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		None, Return, Escape, C, LeftShift, AltGr, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Mouse0
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) => Host.keys.Contains(key);

		/// <summary>"1" reads Alpha1.</summary>
		public static bool GetKey(string name) => GetKey(Host.Key(name));

		public static bool GetKeyDown(KeyCode key) => GetKey(key);

		public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float value) ? value : 0;

		public static bool GetMouseButtonDown(int button) => button == 0 && GetKey(KeyCode.Mouse0);
	}

	public class Event
	{
		public static Event current = new Event();

		public KeyCode keyCode;
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

		public static void Box(Rect position, string text) => Host.gui.Add(text);

		public static bool Button(Rect position, string text) => Host.Button(text);

		public static bool Button(Rect position, Texture image) => Host.Button(image ? image.name : "");

		public static void Label(Rect position, string text) => Host.gui.Add(text);

		public static void Label(Rect position, string text, string style) => Host.gui.Add(text);

		public static void DrawTexture(Rect position, Texture image) => Host.gui.Add(image.name);

		/// <summary>Returns what the host typed into it, cut to maxLength, or else the text it was given.</summary>
		public static string TextField(Rect position, string text, int maxLength)
		{
			if (Host.typed != null)
			{
				text = Host.typed.Length > maxLength ? Host.typed.Substring(0, maxLength) : Host.typed;
				Host.typed = null;
			}
			Host.gui.Add(text);
			return text;
		}
	}

	public class GUILayoutOption
	{
	}

	/// <summary>Layout is not computed: only what is drawn and clicked counts.</summary>
	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }

		public static void EndArea() { }

		public static void BeginVertical() { }

		public static void BeginHorizontal() { }

		public static void Label(string text) => Host.gui.Add(text);

		public static bool Button(string text, params GUILayoutOption[] options) => Host.Button(text);

		public static GUILayoutOption MinWidth(float minWidth) => new GUILayoutOption();

		public static GUILayoutOption MaxWidth(float maxWidth) => new GUILayoutOption();
	}

	public static class Screen
	{
		/// <summary>The host may set the size.</summary>
		public static int width = 1024, height = 768;

		public static bool fullScreen;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');

		public static void LoadLevel(string name) => Host.level = name;

		public static void LoadLevel(int index) => Host.level = index;

		/// <summary>No browser is opened: the address is logged.</summary>
		public static void OpenURL(string url) => Host.log.Add("OpenURL " + url);
	}

	/// <summary>Kept in PlayerPrefs.txt in Application.dataPath, a line a key, written at each change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string FilePath => Path.Combine(Application.dataPath, "PlayerPrefs.txt");

		static Dictionary<string, object> Prefs => prefs ??= File.Exists(FilePath)
			? File.ReadAllLines(FilePath).Select(l => l.Split('\t', 3)).ToDictionary(p => p[1], p => Parse(p[0], p[2]))
			: new Dictionary<string, object>();

		static object Parse(string type, string value) => type switch
		{
			"int" => int.Parse(value, CultureInfo.InvariantCulture),
			"float" => float.Parse(value, CultureInfo.InvariantCulture),
			_ => value
		};

		public static int GetInt(string key) => Prefs.TryGetValue(key, out object v) && v is int i ? i : 0;

		public static float GetFloat(string key) => Prefs.TryGetValue(key, out object v) && v is float f ? f : 0;

		public static string GetString(string key) => Prefs.TryGetValue(key, out object v) && v is string s ? s : "";

		public static bool HasKey(string key) => Prefs.ContainsKey(key);

		public static void SetInt(string key, int value) => Set(key, value);

		public static void SetFloat(string key, float value) => Set(key, value);

		public static void SetString(string key, string value) => Set(key, value);

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		static void Set(string key, object value)
		{
			Prefs[key] = value;
			Save();
		}

		static void Save() => File.WriteAllLines(FilePath, prefs.Select(p =>
			(p.Value switch { int => "int", float => "float", _ => "string" }) + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
	}

	public static class Debug
	{
		public static void Log(object message) => Host.log.Add(message?.ToString());

		public static void LogError(object message) => Host.log.Add("Error: " + message);
	}

	/// <summary>Reads a local file at once; an http address or a missing file gives empty text.</summary>
	public class WWW
	{
		public string text { get; }

		public bool isDone => true;

		public WWW(string url)
		{
			string path = Path.Combine(Application.dataPath, url.StartsWith("file://") ? url.Substring(7) : url);
			text = !url.StartsWith("http") && File.Exists(path) ? File.ReadAllText(path) : "";
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal double until;
		internal int steppedIn;
		internal bool done;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
