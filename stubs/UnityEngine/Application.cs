// Stand-in for the Unity engine (not the engine): the frame loop that a host drives, levels, time,
// the screen, input and saved values. There is no 3D physics: only 2D trigger boxes meet.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static System.Action[] levels; // the host's builders, one a level
		public static int loadedLevel;
		internal static Dictionary<Object, float> destroys = new Dictionary<Object, float>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static int? pending;

		public static void LoadLevel(int index) { pending = index; }

		// For the host: every scene object goes and level index is built now.
		public static void Load(int index)
		{
			GameObject.scene.Clear();
			destroys.Clear();
			contacts.Clear();
			loadedLevel = index;
			levels[index]();
		}

		// For the host, once a frame.
		public static void RunFrame()
		{
			Time.time += Time.deltaTime;
			var scripts = Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray();
			foreach (var script in scripts)
				if (!script.started)
				{
					script.started = true;
					script.Call("Start");
				}
			foreach (var script in scripts)
				script.Call("Update");

			var boxes = Object.FindObjectsOfType(typeof(Collider2D)).Cast<Collider2D>().ToArray();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
				{
					if (!boxes[i].Overlaps(boxes[j]))
						contacts.Remove((boxes[i], boxes[j]));
					else if (contacts.Add((boxes[i], boxes[j])))
					{
						boxes[i].gameObject.SendMessage("OnTriggerEnter2D", boxes[j]);
						boxes[j].gameObject.SendMessage("OnTriggerEnter2D", boxes[i]);
					}
				}

			foreach (var due in destroys.Where(d => d.Value <= Time.time).ToArray())
			{
				destroys.Remove(due.Key);
				if (due.Key is GameObject gone)
					GameObject.scene.Remove(gone);
				else
					((Component)due.Key).gameObject.components.Remove((Component)due.Key);
			}

			Input.touches = new Touch[0];
			Input.keyUp = null;
			if (pending is int level)
			{
				pending = null;
				Load(level);
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => timeScale / 60;
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public enum TouchPhase { Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		// What the host hands in for the next frame.
		public static Touch[] touches = new Touch[0];
		public static string keyUp;

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyUp(string name) => name == keyUp;
	}

	// Kept for the whole run, across level loads.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> saved = new Dictionary<string, int>();
		public static bool HasKey(string key) => saved.ContainsKey(key);
		public static int GetInt(string key) => saved.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) { saved[key] = value; }
	}
}
