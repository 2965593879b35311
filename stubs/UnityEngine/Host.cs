// Stand-in for the Unity engine: the host's part that a Unity player does, not Unity API. It holds
// the scene and the input of the next frame, runs frames and records what the scripts asked for.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<GameObject> scene = new List<GameObject>();

		public static readonly List<KeyCode> keysDown = new List<KeyCode>();

		public static readonly List<KeyCode> keysHeld = new List<KeyCode>();

		// A click in GUI coordinates: x from the left, y from the top.
		public static Vector3? click;

		public static readonly List<Texture2D> drawn = new List<Texture2D>();

		public static readonly List<string> log = new List<string>();

		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

		public static void Frame()
		{
			drawn.Clear();
			foreach (string message in new[] { "Awake", "Start", "FixedUpdate", "Update", "OnGUI" })
			{
				if (message == "FixedUpdate" && Time.timeScale == 0f)
				{
					continue;
				}
				foreach (GameObject obj in scene.ToArray())
				{
					foreach (Component component in obj.components.ToArray())
					{
						if (obj.active && scene.Contains(obj) && component is MonoBehaviour behaviour)
						{
							behaviour.Send(message);
						}
					}
				}
			}
			foreach (var call in invokes.ToArray())
			{
				if (call.time <= Time.time && invokes.Remove(call))
				{
					call.target.Send(call.method);
				}
			}
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += 0.02f;
			keysDown.Clear();
			keysHeld.Clear();
			click = null;
		}

		public static void Reset()
		{
			scene.Clear();
			invokes.Clear();
			keysDown.Clear();
			keysHeld.Clear();
			click = null;
			drawn.Clear();
			log.Clear();
			Time.timeScale = 1f;
			Time.time = 0f;
			Time.realtimeSinceStartup = 0f;
			AudioListener.volume = 1f;
			Application.loadedLevelName = "";
		}

		internal static void Record(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}
	}
}
