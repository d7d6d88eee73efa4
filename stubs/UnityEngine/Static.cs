// Stand-in for the Unity engine: Time, Application, SystemInfo, PlayerPrefs, Debug, Social, the enums and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	/// <summary>Set by Host.Frame: the host's simulated clock (time is never scaled).</summary>
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get { return deltaTime; } }
		public static float time { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance(float delta)
		{
			deltaTime = delta;
			time += delta;
			frameCount++;
		}

		internal static void Reset()
		{
			deltaTime = time = 0f;
			frameCount = 0;
		}
	}

	public static class Application
	{
		/// <summary>
		/// This is fixed to false, as in a built player. In Unity it is true when the code runs
		/// inside the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		/// <summary>
		/// This is a fixed string here. Unity returns the version set in the project's player
		/// settings.
		/// </summary>
		public static string version { get { return "1.0.0"; } }
		public static string unityVersion { get { return "5.6.0f3"; } }

		/// <summary>The device's network state; the host (a test) sets it.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static string persistentDataPath { get { return Folder("persistent"); } }
		public static string temporaryCachePath { get { return Folder("cache"); } }

		/// <summary>Hands the page to the device's browser: the host's Host.OpenedURLs.</summary>
		public static void OpenURL(string url)
		{
			Host.OpenedURLs.Add(url);
		}

		static string Folder(string name)
		{
			string path = Path.Combine(Host.DataRoot, name);
			Directory.CreateDirectory(path);
			return path;
		}
	}

	public static class SystemInfo
	{
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}

	/// <summary>Kept in persistentDataPath/PlayerPrefs.txt, one "type key value" line each (escaped), written on every change.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> s_values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_values == null)
				{
					s_values = new Dictionary<string, object>();
					string file = FilePath;
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file))
						{
							string[] parts = line.Split('\t');
							string value = Uri.UnescapeDataString(parts[2]);
							s_values[Uri.UnescapeDataString(parts[1])] = parts[0] == "i" ? int.Parse(value) : value;
						}
					}
				}

				return s_values;
			}
		}

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		public static int GetInt(string key, int defaultValue = 0) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		/// <summary>
		/// Here every Set and Delete writes the whole file at once. Unity by default writes
		/// preferences to disk only on Save or when the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; Save(); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "i" : "s";
				lines.Add(type + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(pair.Value.ToString()));
			}

			File.WriteAllLines(FilePath, lines);
		}

		internal static void Forget()
		{
			s_values = null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
	}

	/// <summary>No game-centre account on this device: the local user is never authenticated.</summary>
	public static class Social
	{
		public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();

		private sealed class LocalUser : SocialPlatforms.ILocalUser
		{
			public bool authenticated { get { return false; } }
		}
	}

	/// <summary>
	/// This class is empty here. Unity's class has constructors and Call methods that reach Java on
	/// Android.
	/// </summary>
	public class AndroidJavaObject
	{
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class SpaceAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
	}

	public interface IAchievement
	{
		string id { get; set; }
	}
}
