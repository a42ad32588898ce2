// Stand-in of Unity's static services: Time, Input, Application, Debug, Random, Resources,
// PlayerPrefs (kept in a file in the working directory) and the coroutine types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Static engine services kept as plain fields set by Host. Input knows one key. Random.Range
	/// excludes max, unlike Unity's float version, which includes it. PlayerPrefs writes its file
	/// on every Set, unlike Unity, which saves on quit or on Save.
	/// </summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.pressedKey == key;
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Debug.Log("Application: quit");
			Host.quitCalled = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application: opening " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Resources
	{
		static Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		/// <summary>A prefab for a file Resources/path.* beside the program, else null.</summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!loaded.ContainsKey(path) && Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0)
				loaded[path] = Host.Prefab(path);
			return loaded.TryGetValue(path, out GameObject prefab) ? prefab : null;
		}
	}

	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName))
							values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return values;
			}
		}

		static void Save()
		{
			File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
			Save();
		}

		public static string GetString(string key)
		{
			return Values.TryGetValue(key, out string value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeTime;
		internal int resumeFrame;

		/// <summary>Runs to the next yield; WaitForSeconds waits game time, any other yield one frame.</summary>
		internal void Step()
		{
			if (!routine.MoveNext())
			{
				Host.coroutines.Remove(this);
				return;
			}
			resumeFrame = Host.frame + 1;
			resumeTime = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
		}
	}
}
