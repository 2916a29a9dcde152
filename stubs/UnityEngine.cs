// Stand-in for the Unity engine, which does not run here: only the members that the game's
// scripts call, plus the host's part (GameObject's constructor, AddComponent, SendMessage, and
// Engine's frame) that the example uses to build and run a scene in code. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		bool active = true;
		List<MonoBehaviour> components = new List<MonoBehaviour> ();

		public GameObject (string name)
		{
			this.name = name;
		}

		public bool activeSelf { get { return active; } }

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : MonoBehaviour, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Engine.behaviours.Add (component);
			return component;
		}

		/// <summary>Calls the named method on every script of this object that has it.</summary>
		public void SendMessage (string method)
		{
			foreach (MonoBehaviour component in components)
				Engine.Call (component, method);
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject;
		internal bool started;

		public void Invoke (string method, float seconds)
		{
			Engine.invokes.Add (new Engine.Pending { time = Time.time + seconds, order = Engine.invokeCount++, target = this, method = method });
		}

		/// <summary>Runs the coroutine's first step, as the engine does on the call.</summary>
		public object StartCoroutine (IEnumerator routine)
		{
			routine.MoveNext ();
			return null;
		}
	}

	public class AudioSource : MonoBehaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	/// <summary>The engine's frame loop, driven by the host (the example or a test).</summary>
	public static class Engine
	{
		internal class Pending
		{
			public float time;
			public int order;
			public MonoBehaviour target;
			public string method;
		}

		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static List<Pending> invokes = new List<Pending> ();
		internal static int invokeCount;

		/// <summary>A new scene: every object of the old one and its pending Invokes are dropped.</summary>
		public static void Clear ()
		{
			behaviours.Clear ();
			invokes.Clear ();
		}

		/// <summary>One frame: scaled time advances, new scripts start, due Invokes run in due order, then OnGUI.</summary>
		public static void Frame (float seconds)
		{
			Time.time += seconds * Time.timeScale;
			foreach (MonoBehaviour behaviour in behaviours.ToArray ()) {
				if (!behaviour.started) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			}
			while (true) {
				Pending next = null;
				foreach (Pending pending in invokes)
					if (pending.time <= Time.time && (next == null || pending.time < next.time || (pending.time == next.time && pending.order < next.order)))
						next = pending;
				if (next == null)
					break;
				invokes.Remove (next);
				Call (next.target, next.method);
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray ())
				Call (behaviour, "OnGUI");
		}

		/// <summary>Calls a script's method by name, private ones too, as the engine does.</summary>
		internal static void Call (MonoBehaviour target, string method)
		{
			MethodInfo info = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info != null)
				info.Invoke (target, null);
		}
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;

		/// <summary>Loading is immediate here: progress holds at 0.9 until activation is allowed, then the scene counts as switched.</summary>
		public float progress { get { return allowSceneActivation ? 1f : 0.9f; } }

		public bool isDone { get { return allowSceneActivation; } }
	}

	public static class Application
	{
		public static AsyncOperation LoadLevelAsync (string scene)
		{
			return new AsyncOperation ();
		}
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green { get { return new Color (0, 1, 0, 1); } }
		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f, 1); } }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>Saved settings, kept in memory for the process.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue)
		{
			object value;
			return values.TryGetValue (key, out value) ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static float GetFloat (string key, float defaultValue)
		{
			object value;
			return values.TryGetValue (key, out value) ? (float)value : defaultValue;
		}

		public static void SetFloat (string key, float value)
		{
			values [key] = value;
		}
	}
}
