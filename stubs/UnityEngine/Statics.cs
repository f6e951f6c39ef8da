// Stand-in for Unity's static services: Time, Screen, PlayerPrefs (in memory), Debug, Application, Input (set by the host),
// iPhoneSettings and RenderSettings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

		public static float time { get { return (float)now; } }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1;

		/// <summary>
		/// The wall clock since the engine was reset, as in Unity it runs on within a frame.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

		internal static void Reset() { now = 0; clock.Restart(); deltaTime = 0; timeScale = 1; }

		internal static void Advance(float unscaled)
		{
			deltaTime = unscaled * timeScale;
			now += deltaTime;
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, Landscape = LandscapeLeft }

	public static class Screen
	{
		/// <summary>
		/// A fixed 480 by 320, not the real display size that Unity reports.
		/// </summary>
		public static int width = 480;
		public static int height = 320;
		public static ScreenOrientation orientation;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values last only as long as the process, unlike Unity, which keeps PlayerPrefs on disk
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Recorded now; at the end of the frame the scene's objects go, but those kept by DontDestroyOnLoad.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Host.LoadedLevels.Add(index);
			Host.pendingLevel = index;
		}

		public static void LoadLevelAdditive(int index) { Host.LoadedLevels.Add(index); }

		/// <summary>
		/// Logs the call and records it in Host.ExternalCalls, where Unity's web player would call
		/// a function in the hosting page.
		/// </summary>
		public static void ExternalCall(string functionName, params object[] args)
		{
			Debug.Log("ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
			Host.ExternalCalls.Add(new object[] { functionName }.Concat(args).ToArray());
		}

		/// <summary>
		/// Only sends OnApplicationQuit through Host; Unity's standalone player also exits.
		/// </summary>
		public static void Quit() { Host.SendToAll("OnApplicationQuit"); }
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken = true;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;

		public Touch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
		{
			this.fingerId = fingerId;
			this.position = position;
			this.deltaPosition = deltaPosition;
			this.phase = phase;
		}
	}

	public enum KeyCode { None = 0, Return = 13 }

	/// <summary>
	/// Touches, axes, held buttons and the mouse stay as the host sets them; button and key releases, clicks and typed
	/// text last one frame.
	/// </summary>
	public static class Input
	{
		public static readonly List<Touch> touches = new List<Touch>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly HashSet<string> buttonsUp = new HashSet<string>();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static bool mouseDown;

		public static Vector3 mousePosition;
		public static string inputString = "";
		public static bool multiTouchEnabled;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// An axis or button the host never set reads as 0 or false in this stub, unlike Unity,
		/// which throws for a name not set up in the input manager.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return buttonsUp.Contains(buttonName); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetButton(string buttonName, bool held) { if (held) buttons.Add(buttonName); else buttons.Remove(buttonName); }
		public static void ReleaseButton(string buttonName) { buttons.Remove(buttonName); buttonsUp.Add(buttonName); }
		public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }

		/// <summary>
		/// A click at a screen point (origin bottom left), seen for one frame.
		/// </summary>
		public static void Click(Vector2 screenPoint) { mousePosition = screenPoint; mouseDown = true; }

		internal static void EndFrame()
		{
			buttonsUp.Clear();
			keysUp.Clear();
			mouseDown = false;
			inputString = "";
		}

		internal static void Reset()
		{
			EndFrame();
			touches.Clear();
			axes.Clear();
			buttons.Clear();
			mousePosition = Vector3.zero;
			multiTouchEnabled = false;
		}
	}

	public static class RenderSettings
	{
		public static Color fogColor;
		public static Color ambientLight;
		public static bool fog;

		internal static void Reset()
		{
			fogColor = new Color(0.5f, 0.5f, 0.5f, 1);
			ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
			fog = false;
		}
	}
}
