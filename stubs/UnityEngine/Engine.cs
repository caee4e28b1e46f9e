// Stand-in for the Unity engine: the frame loop, coroutines, invokes, triggers, destroys and scene loads.
// Its public members are the host's part, which the game's scripts never call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float Step = 0.02f;

		class Invoke { public MonoBehaviour owner; public string method; public double due; public float rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public double due; public long frame; }

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Invoke> invokes = new List<Invoke>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
		static readonly HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingScene;
		static long frame;
		static double now;

		/// <summary>The running scene's name.</summary>
		public static string Scene { get; private set; }

		/// <summary>The running scene's objects, active or not.</summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		/// <summary>Registers how a scene is built; SceneManager.LoadScene builds it by name.</summary>
		public static void AddScene(string name, Action build) { scenes[name] = build; }

		/// <summary>An object outside the running scene, to be copied with Instantiate.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Drops the running scene and builds the named one now.</summary>
		public static void Start(string scene)
		{
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			contacts.Clear();
			pendingScene = null;
			if (!scenes.TryGetValue(scene, out Action build))
				throw new ArgumentException("Scene '" + scene + "' is not registered");
			Scene = scene;
			Print("Scene " + scene + " loaded");
			build();
		}

		/// <summary>Runs frames of 0.02 s for about this many seconds.</summary>
		public static void Run(float seconds)
		{
			for (long n = (long)Math.Round(seconds / Step); n > 0; n--)
				Frame();
		}

		internal static void Print(string line)
		{
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:F2}s] {1}", now, line));
		}

		static void Frame()
		{
			List<GameObject> live = objects.ToList();
			foreach (MonoBehaviour b in Behaviours(live))
				if (!b.started) { b.started = true; Send(b, "Start"); }
			// FixedUpdate runs exactly once per frame here, as Update does, unlike Unity, which
			// runs FixedUpdate zero or more times a frame on its own fixed clock.
			foreach (MonoBehaviour b in Behaviours(live))
				if (b.started && b.enabled) Send(b, "FixedUpdate");
			Triggers(live);
			foreach (MonoBehaviour b in Behaviours(live))
				if (b.started && b.enabled) Send(b, "Update");
			foreach (Invoke i in invokes.ToList())
				if (invokes.Contains(i) && i.owner.gameObject.activeSelf && Due(i.due))
				{
					i.due += i.rate;
					Send(i.owner, i.method);
				}
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && r.owner.gameObject.activeSelf && r.frame < frame && Due(r.due) && !Advance(r))
					routines.Remove(r);
			foreach (var d in destroys.Where(d => Due(d.due)).ToList())
				Remove(d.target);
			frame++;
			now = frame * (double)Step;
			if (pendingScene != null)
				Start(pendingScene);
		}

		static bool Due(double due) { return due <= now + 1e-6; }

		/// <summary>Active and not yet removed from the running scene.</summary>
		static bool Runs(GameObject o) { return o.activeSelf && objects.Contains(o); }

		static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> live)
		{
			foreach (GameObject o in live)
				foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>())
					if (Runs(o))
						yield return b;
		}

		/// <summary>Calls a method found by name, public or private, as Unity does.</summary>
		static void Send(MonoBehaviour b, string name, params object[] args)
		{
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		/// <summary>Sends OnTriggerEnter to both sides of every pair of boxes that started to overlap.</summary>
		static void Triggers(List<GameObject> live)
		{
			// Any two colliders on running objects fire here, with no Rigidbody or isTrigger and
			// with boxes that ignore rotation, unlike Unity, whose trigger events need a trigger
			// collider and a Rigidbody.
			List<Collider> colliders = live.Where(Runs)
				.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					var pair = (a.gameObject, b.gameObject);
					if (!Overlap(a, b))
						contacts.Remove(pair);
					else if (contacts.Add(pair))
						entered.Add((a, b));
				}
			foreach ((Collider a, Collider b) in entered)
			{
				Notify(a.gameObject, b);
				Notify(b.gameObject, a);
			}
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.transform.position - b.transform.position;
			Vector3 reach = (a.size + b.size) * 0.5f;
			return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
		}

		static void Notify(GameObject target, Collider other)
		{
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
				if (target.activeSelf)
					Send(b, "OnTriggerEnter", other);
		}

		internal static void LoseContacts(GameObject o)
		{
			contacts.RemoveWhere(p => p.Item1 == o || p.Item2 == o);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r))
				routines.Add(r);
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		static bool Advance(Routine r)
		{
			if (!r.body.MoveNext())
				return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.due = wait == null ? 0 : now + wait.seconds;
			r.frame = frame;
			return true;
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new Invoke { owner = owner, method = method, due = now + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == owner && i.method == method);
		}

		internal static void Destroy(GameObject target, float t)
		{
			if (target != null)
				destroys.Add((target, now + t));
		}

		static void Remove(GameObject target)
		{
			// Removal here calls neither OnDisable nor OnDestroy, unlike Unity, which calls them
			// on a destroyed object's behaviours.
			objects.Remove(target);
			destroys.RemoveAll(d => d.target == target);
			invokes.RemoveAll(i => i.owner.gameObject == target);
			routines.RemoveAll(r => r.owner.gameObject == target);
			LoseContacts(target);
		}
	}
}
