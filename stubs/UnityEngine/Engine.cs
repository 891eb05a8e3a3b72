// Stand-in for the Unity engine, not Unity itself: the frame loop, coroutines and scene loads that
// the host (the example) runs. Scenes are registered as code that builds their objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static string pendingScene;
		static bool building;

		public static string sceneName { get; private set; }

		// Scenes are registered in build order; the index is their build index.
		public static void Register(string name, Action build) {
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// A new run of the game: no objects, no PlayerPrefs, and the first scene loaded.
		public static void StartAfresh(string firstScene) {
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear();
			destroyQueue.Clear();
			routines.Clear();
			awoken.Clear();
			started.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0;
			LoadScene(firstScene);
			Load();
		}

		public static void Tap(Vector3 at) {
			Input.mouseDown = true;
			Input.mousePosition = at;
		}

		public static void Touch(Touch touch) { Input.touches = new[] { touch }; }

		// One frame: Awake, Start, the host's input (a button press), Update, coroutines, Destroys,
		// then a pending scene load, whose Start runs at its end. Taps and touches given before it
		// last for this frame only.
		public static void Frame(float length, Action input = null) {
			Time.deltaTime = length;
			Time.time += length;
			Wake();
			StartAll();
			if (input != null)
				Guard(input);
			foreach (MonoBehaviour b in Behaviours())
				if (b.enabled && b.gameObject.activeInHierarchy && started.Contains(b))
					b.Send("Update");
			routines.RemoveAll(r => r.owner == null || !r.owner.gameObject.activeInHierarchy);
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && Time.time >= r.resumeAt - 0.0001f)
					Step(r);
			Input.mouseDown = false;
			Input.touches = new Touch[0];
			Destroys();
			if (pendingScene != null)
				Load();
		}

		internal static void LoadScene(string name) { pendingScene = name; }

		static void Load() {
			int index = scenes.FindIndex(s => s.Key == pendingScene);
			pendingScene = null;
			foreach (GameObject g in objects.ToList())
				if (!g.destroyed && !Root(g).kept)
					Kill(g);
			building = true;
			scenes[index].Value();
			building = false;
			sceneName = scenes[index].Key;
			Console.WriteLine("Scene loaded: " + sceneName);
			Wake();
			foreach (MonoBehaviour b in Behaviours())
				b.Send("OnLevelWasLoaded", index);
			Destroys();
			StartAll();
		}

		// Start, once, before the first Update of each enabled behaviour of an active object.
		static void StartAll() {
			for (List<MonoBehaviour> toStart; (toStart = Behaviours().Where(b => b.enabled && !started.Contains(b)).ToList()).Count > 0; )
				foreach (MonoBehaviour b in toStart)
					if (started.Add(b))
						b.Send("Start");
		}

		// Awake, once, on each behaviour of an active object; not while a scene is being built.
		internal static void Wake() {
			if (building)
				return;
			foreach (MonoBehaviour b in Behaviours())
				if (b.gameObject.activeInHierarchy && awoken.Add(b))
					b.Send("Awake");
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		internal static void StopCoroutines(MonoBehaviour owner) { routines.RemoveAll(r => ReferenceEquals(r.owner, owner)); }

		// A wait counts from the start of the frame it began in, so that S seconds of frames end it.
		static void Step(Routine routine) {
			bool more = false;
			Guard(() => more = routine.body.MoveNext());
			WaitForSeconds wait = more ? routine.body.Current as WaitForSeconds : null;
			if (!more)
				routines.Remove(routine);
			else
				routine.resumeAt = Time.time - Time.deltaTime + (wait == null ? 0 : wait.seconds);
		}

		static void Destroys() {
			List<Object> queue = destroyQueue.ToList();
			destroyQueue.Clear();
			foreach (GameObject g in queue.OfType<GameObject>())
				Kill(g);
		}

		static void Kill(GameObject g) {
			g.destroyed = true;
			objects.Remove(g);
			if ((object)g.transform.parent != null)
				g.transform.parent.children.Remove(g.transform);
			foreach (Transform child in g.transform)
				Kill(child.gameObject);
		}

		static GameObject Root(GameObject g) {
			return (object)g.transform.parent == null ? g : Root(g.transform.parent.gameObject);
		}

		// As in Unity, an exception in a script is logged and the frame goes on.
		internal static void Guard(Action action) {
			try {
				action();
			} catch (Exception e) {
				Exception shown = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Console.WriteLine("Exception: " + shown);
			}
		}
	}
}
