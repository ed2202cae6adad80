// Plain stand-in for the Unity engine: time, screen, application, PlayerPrefs kept in a file,
// input fed by the host, Debug, Resources and WWW (fetched with HttpClient, which honours http_proxy).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, OSXEditor, WindowsEditor, IPhonePlayer, Android, WP8Player }

	public static class Time
	{
		public const float step = 1f / 60f;
		public static int frameCount;
		internal static float levelLoadTime;
		/// <summary>
		/// Fixed at 1/60 s a frame, so deltaTime and time follow frameCount alone, unlike Unity,
		/// where both follow the real clock.
		/// </summary>
		public static float deltaTime { get { return step; } }
		public static float time { get { return frameCount * step; } }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName = "";
		public static int targetFrameRate;
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// Only logs the address, unlike Unity, which opens it in the browser or the platform's
		/// handler.
		/// </summary>
		public static void OpenURL(string url) { Engine.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static string path = "PlayerPrefs.txt";

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		/// <summary>One key a line: key, type letter (i, f, s) and value, tab separated.</summary>
		public static void Save()
		{
			File.WriteAllLines(path, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		public static void Load(string file)
		{
			path = file;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length < 3) continue;
				string value = string.Join("\t", parts.Skip(2));
				values[parts[0]] = parts[1] == "i" ? int.Parse(value, CultureInfo.InvariantCulture) : parts[1] == "f" ? (object)float.Parse(value, CultureInfo.InvariantCulture) : value;
			}
		}

		public static IEnumerable<string> Lines() { return values.Select(p => p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture)); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>Input as the host feeds it: the host sets the state, the frame reads it.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		static bool mouseHeld, mouseWas;
		public static bool mouseDown;
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> held = new HashSet<string>(), was = new HashSet<string>();
		public static readonly HashSet<string> pressedButtons = new HashSet<string>();
		static List<Touch> current = new List<Touch>();
		public static Touch? nextTouch;

		public static void SetAxis(string name, float value) { axes[name] = value; }
		/// <summary>
		/// An axis never set gives 0, unlike Unity, which throws for an axis name not defined in
		/// its input settings.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		/// <summary>
		/// Only button 0 can ever read as held, unlike Unity, where 1 and 2 report the other mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && mouseHeld && !mouseWas; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && !mouseHeld && mouseWas; }
		public static bool GetButton(string name) { return held.Contains(name) || name == "Fire1" && mouseHeld; }
		public static bool GetButtonDown(string name) { return held.Contains(name) && !was.Contains(name) || name == "Fire1" && GetMouseButtonDown(0); }
		public static bool GetButtonUp(string name) { return !held.Contains(name) && was.Contains(name) || name == "Fire1" && GetMouseButtonUp(0); }
		public static int touchCount { get { return current.Count; } }
		public static Touch GetTouch(int i) { return current[i]; }
		public static Touch[] touches { get { return current.ToArray(); } }

		internal static void BeginFrame()
		{
			mouseHeld = mouseDown;
			held.Clear();
			held.UnionWith(pressedButtons);
			if (nextTouch.HasValue) { current = new List<Touch> { nextTouch.Value }; nextTouch = null; }
		}

		internal static void EndFrame()
		{
			mouseWas = mouseHeld;
			was.Clear();
			was.UnionWith(held);
			if (current.Count > 0)
			{
				Touch t = current[0];
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) current.Clear();
				else { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; current[0] = t; }
			}
		}

		internal static void Clear()
		{
			mouseHeld = mouseWas = mouseDown = false;
			axes.Clear(); held.Clear(); was.Clear(); pressedButtons.Clear(); current.Clear(); nextTouch = null;
			acceleration = Vector3.zero;
		}
	}

	public static class Resources
	{
		/// <summary>Assets the host supplies by path.</summary>
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<byte[]> fetch;
		public WWW(string url)
		{
			fetch = client.GetByteArrayAsync(url);
		}
		public bool isDone { get { return fetch.IsCompleted; } }
	}
}
