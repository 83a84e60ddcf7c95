// Stand-in for the Unity engine: Application, Time, Debug, Resources, PlayerPrefs and the device classes (Screen, Input, SystemInfo...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { Android = 11 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public sealed class Application
	{
		/// <summary>
		/// Always Android here, whatever machine runs it; Unity reports the platform actually
		/// running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>
		/// Always reports a local network here; Unity reports the device's real connection,
		/// including none.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static int targetFrameRate { get; set; } = -1;
		public static string persistentDataPath { get; internal set; } = Path.Combine(Path.GetTempPath(), "UnityPersistentData");
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name) { PlayerLoop.LoadLevel(name, false); }
		public static void LoadLevelAdditive(string name) { PlayerLoop.LoadLevel(name, true); }
		public static AsyncOperation LoadLevelAsync(string name) { return PlayerLoop.LoadLevel(name, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return PlayerLoop.LoadLevel(name, true); }
		/// <summary>
		/// Only logs the address; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
		public static void Quit() { PlayerLoop.Quit(); }

		internal static void Reset()
		{
			targetFrameRate = -1;
			loadedLevelName = "";
		}
	}

	public sealed class Time
	{
		static float unscaled, step;
		static bool inFixed;
		internal static int frameCount { get; private set; }
		public static float time { get; private set; }
		public static float fixedTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		/// <summary>
		/// Fixed at 0.02 and not settable here; in Unity it is public and can be changed.
		/// </summary>
		internal static float fixedDeltaTime { get { return 0.02f; } }
		static float frameDelta;
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }
		public static float unscaledDeltaTime { get { return step; } }
		/// <summary>
		/// The last frame's scaled delta, with none of the smoothing over frames that Unity
		/// applies.
		/// </summary>
		public static float smoothDeltaTime { get { return frameDelta; } }
		// The frame loop's unscaled clock (the stepped frames, not the wall clock).
		public static float realtimeSinceStartup { get { return unscaled; } }

		internal static void Advance(float dt)
		{
			frameCount++;
			step = dt;
			unscaled += dt;
			frameDelta = dt * timeScale;
			time += frameDelta;
		}
		internal static void SetFixed(bool on, float t) { inFixed = on; fixedTime = t; }
		internal static void Reset()
		{
			unscaled = step = time = fixedTime = frameDelta = 0;
			frameCount = 0;
			timeScale = 1f;
			inFixed = false;
		}
	}

	public sealed class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
	}

	public sealed class Resources
	{
		public static Object Load(string path, Type systemTypeInstance) { return PlayerLoop.LoadResource(path, systemTypeInstance); }
	}

	// Kept as JSON in <persistentDataPath>/PlayerPrefs.json, written by Save (and read on first use).
	public sealed class PlayerPrefs
	{
		static Dictionary<string, JsonElement> prefs;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, JsonElement> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
						: new Dictionary<string, JsonElement>();
				return prefs;
			}
		}
		static void Set(string key, object value) { Prefs[key] = JsonSerializer.SerializeToElement(value); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue)
		{
			JsonElement e;
			return Prefs.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue)
		{
			JsonElement e;
			return Prefs.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
		}
		public static string GetString(string key, string defaultValue)
		{
			JsonElement e;
			return Prefs.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { Prefs.Remove(key); }
		public static void DeleteAll() { Prefs.Clear(); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
		}
		internal static void Reset() { prefs = null; }
	}

	public enum ScreenOrientation { AutoRotation = 5 }

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public sealed class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 here; Unity gives the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static ScreenOrientation orientation { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public sealed class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public enum KeyCode { Escape = 27 }

	public sealed class Input
	{
		/// <summary>
		/// No key is ever down here; Unity reports the real key state.
		/// </summary>
		public static bool GetKey(KeyCode key) { return false; }
	}

	public sealed class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in Device"; } }
		public static string operatingSystem { get { return "Android OS (stand-in)"; } }
		// This machine's first hardware address, unless a test names another device for the next start.
		public static string deviceUniqueIdentifier { get; set; } = MachineId();
		internal static void Reset() { deviceUniqueIdentifier = MachineId(); }
		static string MachineId()
		{
			foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
				if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && nic.GetPhysicalAddress().ToString().Length > 0)
					return nic.GetPhysicalAddress().ToString();
			return string.Empty;
		}
	}

	public sealed class Handheld
	{
		/// <summary>
		/// Does nothing here; Unity vibrates the device.
		/// </summary>
		public static void Vibrate() { }
	}

	// No physics world: nothing is ever hit.
	public sealed class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = new RaycastHit(); return false; }
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = new RaycastHit(); return false; }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = new RaycastHit(); return false; }
	}

	public sealed class Gizmos
	{
		public static Color color { get; set; }
		/// <summary>
		/// Draws nothing here; Unity draws it in the editor's Scene view.
		/// </summary>
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
