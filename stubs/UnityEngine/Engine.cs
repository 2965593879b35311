// Stand-in for the Unity engine: time, input, GUI, screen, application, saved values and
// resources. Nothing is drawn, and a device's parts do nothing.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		public static float realtimeSinceStartup;

		internal static float time;

		/// <summary>
		/// Unity's deltaTime is the measured length of the last frame; here every frame is 0.02
		/// seconds scaled by timeScale.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;
	}

	public enum KeyCode
	{
		Escape,
		F,
		P
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keysDown.Contains(key);
		}

		public static bool GetKey(KeyCode key)
		{
			return Host.keysDown.Contains(key) || Host.keysHeld.Contains(key);
		}
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (Host.click == null)
			{
				return false;
			}
			Vector3 point = Host.click.Value;
			return point.x >= position.x && point.x < position.x + position.width && point.y >= position.y && point.y < position.y + position.height;
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Host.drawn.Add(image);
		}
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public static class Screen
	{
		public static int width = 1280;

		public static int height = 720;
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		public static void LoadLevel(string name)
		{
			Host.scene.Clear();
			Host.invokes.Clear();
			loadedLevelName = name;
			Host.Record("level loaded: " + name);
		}

		public static void OpenURL(string url)
		{
			Host.Record("URL opened: " + url);
		}

		public static void Quit()
		{
			// Unity ends the player here; this only records Quit, which Program's loop stops on.
			Host.Record("Quit");
		}

		public static void CaptureScreenshot(string filename, int superSize)
		{
			// Unity writes a PNG of the screen; this writes an empty file.
			File.WriteAllBytes(filename, new byte[0]);
			Host.Record("screenshot written: " + filename);
		}
	}

	// Kept in PlayerPrefs.txt in the working directory, one key=value a line.
	public static class PlayerPrefs
	{
		private const string path = "PlayerPrefs.txt";

		public static int GetInt(string key)
		{
			int value;
			Read().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> values = Read();
			values[key] = value;
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		private static Dictionary<string, int> Read()
		{
			Dictionary<string, int> values = new Dictionary<string, int>();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string[] pair = line.Split('=');
					values[pair[0]] = int.Parse(pair[1]);
				}
			}
			return values;
		}
	}

	public static class Resources
	{
		// Every resource is a blank placeholder texture named by its path.
		public static Object Load(string path)
		{
			return new Texture2D { name = path };
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator()
		{
		}
	}
}
