// Stand-in for the Unity 4 engine: its static services. What a device, a store or the player would
// give is host-set here; what the game hands out (URLs, scores, Android calls) is kept for the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine {

	public static class Time {
		public static float time, deltaTime, timeScale;

		static Time() { Reset(); }

		internal static void Reset() {
			time = deltaTime = 0;
			timeScale = 1;
		}
	}

	public static class Application {
		public static string loadedLevelName;
		public static bool isEditor;
		public static RuntimePlatform platform;
		public static NetworkReachability internetReachability;
		public static string openedURL;

		static Application() { Reset(); }

		internal static void Reset() {
			loadedLevelName = "";
			isEditor = true;
			platform = RuntimePlatform.WindowsEditor;
			internetReachability = NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			openedURL = null;
		}

		// From the process's culture, as Unity reads the device's.
		public static SystemLanguage systemLanguage {
			get {
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) {
					case "en": return SystemLanguage.English;
					case "es": return SystemLanguage.Spanish;
					case "pt": return SystemLanguage.Portuguese;
					default: return SystemLanguage.Unknown;
				}
			}
		}

		public static string persistentDataPath {
			// Unity gives a fixed per-app folder on the device; this stub gives a folder under the
			// process's temp path, creating it on each read.
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-persistent-data")).FullName; }
		}

		// The scene changes at the end of the frame.
		public static void LoadLevel(string name) {
			Engine.pendingLevel = name;
		}

		public static void OpenURL(string url) {
			openedURL = url;
		}
	}

	public static class Screen {
		public static int width, height, sleepTimeout;

		static Screen() { Reset(); }

		internal static void Reset() {
			width = 1024;
			height = 768;
		}
	}

	// Answers what the host set; a button-down lasts one frame.
	public static class Input {
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> buttonsDown = new HashSet<string>();

		public static float GetAxis(string axisName) {
			float value;
			// An axis the host never set gives 0 here, while Unity throws an ArgumentException for
			// an axis that is not set up.
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButtonDown(string buttonName) {
			return buttonsDown.Contains(buttonName);
		}

		public static void SetAxis(string axisName, float value) {
			axes[axisName] = value;
		}

		public static void PressButton(string buttonName) {
			buttonsDown.Add(buttonName);
		}

		internal static void Reset() {
			buttonsDown.Clear();
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Kept only in memory for the process, unlike Unity, which writes the value to disk.
		/// </summary>
		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine(message);
		}
	}

	// Keeps what the game set and drew; nothing is drawn.
	public static class GUI {
		public static int depth;
		public static Color color;
		public static Texture drawnTexture;

		static GUI() { Reset(); }

		internal static void Reset() {
			color = Color.white;
			drawnTexture = null;
		}

		public static void DrawTexture(Rect position, Texture image) {
			drawnTexture = image;
		}
	}

	// A plain stand-in for the sign-in and leaderboard service: it keeps what the game reports.
	public static class Social {
		public static object Active;
		public static LocalUser localUser = new LocalUser();
		public static Dictionary<string, long> scores = new Dictionary<string, long>();
		public static Dictionary<string, double> progress = new Dictionary<string, double>();
		public static int leaderboardUIShown;

		internal static void Reset() {
			localUser = new LocalUser();
			scores.Clear();
			progress.Clear();
			leaderboardUIShown = 0;
		}

		public static void ReportScore(long score, string board, Action<bool> callback) {
			scores[board] = score;
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Social.progress[achievementID] = progress;
			callback(true);
		}

		public static void ShowLeaderboardUI() {
			leaderboardUIShown++;
		}
	}

	public class LocalUser {
		public void Authenticate(Action<bool> callback) {
			callback(true);
		}
	}

	// The Android bridge, with no device behind it: each call is kept, as "class.member".
	public class AndroidJavaObject {
		public static List<string> calls = new List<string>();
		protected string className;

		public AndroidJavaObject(string className, params object[] args) {
			this.className = className;
		}

		public void Call(string methodName, params object[] args) {
			calls.Add(className + "." + methodName);
		}

		public T Call<T>(string methodName, params object[] args) {
			Call(methodName, args);
			return Answer<T>(methodName);
		}

		protected static T Answer<T>(string member) {
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(member) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			return Call<T>(methodName, args);
		}

		public T GetStatic<T>(string fieldName) {
			return Call<T>(fieldName);
		}
	}
}
