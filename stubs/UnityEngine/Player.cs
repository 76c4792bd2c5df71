// Stand-in for the part of Unity's player that runs the scripts: the scene list, scene loads and the
// frame (Start, Update, coroutines, OnGUI, then destroys and a pending load), 60 frames to a simulated
// second. The host fills the scene list and calls Start and Frame; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float FrameTime = 1f / 60f;

		// Build index: the scene's name and the code that builds its objects.
		public static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string name, Action build)>();

		public static int scene { get; private set; } = -1;
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<GameObject> destroyLater = new List<GameObject>();
		internal static int? loadLater;
		internal static bool building;
		internal static double time;
		static int frame;

		internal class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double resumeAt;
			public int frame;
		}

		public static IEnumerable<GameObject> Roots => objects.Where(o => o.transform.parent == null).ToList();

		// Clears the world, kept objects too, and loads the given build index.
		public static void Start(int index)
		{
			foreach (GameObject o in Roots) DestroyNow(o);
			destroyLater.Clear();
			loadLater = null;
			quit = false;
			Load(index);
		}

		public static void Frame()
		{
			frame++;
			time += FrameTime;
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				if (!b.started && b.Running) { b.started = true; b.Call("Start"); }
			}
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				if (b.started && b.Running) b.Call("Update");
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				// Stopped for good once the object is destroyed or made inactive.
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (c.frame < frame && time >= c.resumeAt - 1e-6) Step(c);
			}
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				if (b.started && b.Running) b.Call("OnGUI");
			}
			foreach (GameObject o in destroyLater.ToList()) DestroyNow(o);
			destroyLater.Clear();
			if (loadLater is int index)
			{
				loadLater = null;
				Load(index);
			}
		}

		internal static void Step(Coroutine c)
		{
			c.frame = frame;
			bool more = false;
			Guard(() => more = c.routine.MoveNext());
			if (!more) { coroutines.Remove(c); return; }
			c.resumeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : time;
		}

		// Replaces every object but the kept ones, then wakes the new ones.
		static void Load(int index)
		{
			if (!scenes.TryGetValue(index, out var s))
			{
				Console.WriteLine("error: no scene at build index " + index);
				return;
			}
			foreach (GameObject o in Roots)
			{
				if (!o.kept) DestroyNow(o);
			}
			scene = index;
			Console.WriteLine("scene " + index + " " + s.name);
			building = true;
			try { s.build(); }
			finally { building = false; }
			foreach (GameObject o in Roots) Awaken(o);
		}

		// Awake, once, for the scripts of an object and its children that are active.
		internal static void Awaken(GameObject o)
		{
			if (building || !o.activeInHierarchy) return;
			foreach (Component c in o.components.ToList())
			{
				if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; b.Call("Awake"); }
			}
			foreach (Transform child in o.transform.children.ToList()) Awaken(child.gameObject);
		}

		internal static void DestroyNow(GameObject o)
		{
			if (o.destroyed) return;
			o.transform.parent = null;
			Forget(o);
		}

		static void Forget(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
			foreach (Component c in o.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour b) behaviours.Remove(b);
			}
			foreach (Transform child in o.transform.children) Forget(child.gameObject);
		}

		// An exception is printed and the frame goes on, as Unity's console does.
		public static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
				Console.WriteLine("exception: " + e.GetType().Name + ": " + e.Message + " in " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime => Player.FrameTime;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.SceneManagement
{
	// Loads happen at the end of the frame.
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Player.loadLater = sceneBuildIndex;

		public static void LoadSceneAsync(int sceneBuildIndex) => Player.loadLater = sceneBuildIndex;
	}
}
