// Stands in for the Unity engine, which is not part of this project: the frame loop, scene loading,
// time and saved preferences. Engine is the host's own surface: it names the scenes, builds each
// one's objects and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static string[] Scenes;
		public static Action<int> Build;
		public static float Step = 0.02f;
		internal static List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		internal static int Pending = -1;
		static List<Routine> Routines = new List<Routine>();

		internal class Routine
		{
			internal MonoBehaviour Owner;
			internal IEnumerator Body;
			internal int Frame;
			internal float Wake;
		}

		// The scene's objects go, the host builds the scene of that index, then Awake runs on all of them.
		public static void Load (int index)
		{
			GameObject.All.Clear();
			Behaviours.Clear();
			Routines.Clear();
			Application.loadedLevel = index;
			Build(index);
			AwakeFrom(0);
		}

		public static void Frame ()
		{
			Time.frameCount++;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			Each("Start");
			Each("Update");
			foreach (Routine r in Routines.ToArray())
				if (r.Owner.gameObject.activeInHierarchy && Time.frameCount >= r.Frame && Time.time >= r.Wake)
					Advance(r);
			Each("LateUpdate");
			GUI.Drawn.Clear();
			Each("OnGUI");
			foreach (NavMeshAgent agent in GameObject.Active<NavMeshAgent>())
				agent.Move();
			Input.Keys.Clear();
			Input.Touches.Clear();
			GUI.Click = null;
			int next = Pending;
			Pending = -1;
			if (next >= 0) Load(next);
		}

		internal static void AwakeFrom (int first)
		{
			foreach (MonoBehaviour b in Behaviours.GetRange(first, Behaviours.Count - first))
				Call(b, "Awake");
		}

		// Start runs once, before a behaviour's first Update; the other messages only after it.
		static void Each (string message)
		{
			foreach (MonoBehaviour b in Behaviours.ToArray())
				if (b.enabled && b.gameObject.activeInHierarchy && b.started != (message == "Start"))
				{
					b.started = true;
					Call(b, message);
				}
		}

		static void Call (MonoBehaviour b, string message)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// Runs a coroutine to its next yield: null resumes it next frame, WaitForSeconds after that much scaled time.
		internal static void Advance (Routine r)
		{
			Routines.Remove(r);
			if (!r.Body.MoveNext()) return;
			WaitForSeconds wait = r.Body.Current as WaitForSeconds;
			r.Frame = Time.frameCount + 1;
			r.Wake = Time.time + (wait == null ? 0 : wait.seconds);
			Routines.Add(r);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
		public static int frameCount;
	}

	// LoadLevel takes effect at the end of the frame.
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.Scenes[loadedLevel]; } }
		public static void LoadLevel (int index) { Engine.Pending = index; }
		public static void LoadLevel (string name) { LoadLevel(Array.IndexOf(Engine.Scenes, name)); }
	}

	// Values live in a key=value text file, read at first use and written by Save.
	public static class PlayerPrefs
	{
		public static string Path = "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(Path) ? File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) { int v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { Values[key] = value; }
		public static void Save () { File.WriteAllLines(Path, Values.Select(p => p.Key + "=" + p.Value)); }
		public static void DeleteAll () { Values.Clear(); }
	}
}
