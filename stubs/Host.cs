// Stand-in for the host side of Unity's engine: the scene's objects, the frame loop (Start, Update,
// coroutines, animations, rigidbodies, destroys), held keys, prefabs and a reset for tests.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		public static List<string> log = new List<string>();
		internal static List<GameObject> all = new List<GameObject>();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static List<Routine> routines = new List<Routine>();
		static int frameCount;

		/// <summary>
		/// Empties the scene and sets time, prefs, keys, level and random numbers back to a new run.
		/// </summary>
		public static void Reset()
		{
			log.Clear();
			all.Clear();
			held.Clear();
			doomed.Clear();
			routines.Clear();
			PlayerPrefs.ints.Clear();
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Time.time = 0;
			Time.realtimeSinceStartup = 0;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Random.generator = new System.Random(0);
		}

		public static void Hold(KeyCode key, bool down)
		{
			if (down)
			{
				held.Add(key);
			}
			else
			{
				held.Remove(key);
			}
		}

		/// <summary>
		/// Takes the object and its children out of the scene: they run no frames and no Find sees
		/// them, but Instantiate clones them into the scene.
		/// </summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.inScene = false;
			foreach (GameObject child in Children(go))
			{
				MakePrefab(child);
			}
			return go;
		}

		/// <summary>
		/// Runs count frames of the given length in seconds, each as Unity orders it.
		/// </summary>
		public static void Frame(float seconds = 0.02f, int count = 1)
		{
			for (int n = 0; n < count; n++)
			{
				frameCount++;
				Time.deltaTime = seconds * Time.timeScale;
				Time.time += Time.deltaTime;
				Time.realtimeSinceStartup += seconds;
				List<MonoBehaviour> scripts = Live().OfType<MonoBehaviour>().ToList();
				foreach (MonoBehaviour s in scripts)
				{
					if (!s.started && Runs(s))
					{
						s.started = true;
						Call(s, "Start");
					}
				}
				foreach (MonoBehaviour s in scripts)
				{
					if (s.started && Runs(s))
					{
						Call(s, "Update");
					}
				}
				foreach (Routine r in routines.ToList())
				{
					if (r.frame < frameCount && r.resumeAt <= Time.time)
					{
						Step(r);
					}
				}
				foreach (Component c in Live())
				{
					if (c is Animation a && a.enabled)
					{
						a.Advance(Time.deltaTime);
					}
					else if (c is Rigidbody body)
					{
						body.Move(Time.deltaTime);
					}
				}
				foreach (KeyValuePair<Object, float> d in doomed.ToList())
				{
					if (d.Value <= Time.time)
					{
						doomed.Remove(d);
						Kill(d.Key);
					}
				}
			}
		}

		static bool Runs(MonoBehaviour s)
		{
			return s.enabled && s.gameObject.activeInHierarchy;
		}

		static List<Component> Live()
		{
			return all.FindAll(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
		}

		static void Call(MonoBehaviour s, string method)
		{
			MethodInfo m = s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (m != null)
			{
				m.Invoke(s, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		internal static List<GameObject> Children(GameObject go)
		{
			return all.FindAll(g => g.transform.parent == go.transform);
		}

		static void Kill(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (GameObject child in Children(go))
				{
					Kill(child);
				}
				all.Remove(go);
			}
			obj.destroyed = true;
		}

		/// <summary>
		/// Runs a coroutine to its next yield; it waits a frame on null, game time on WaitForSeconds,
		/// and ends with its object.
		/// </summary>
		internal static void Step(Routine r)
		{
			routines.Remove(r);
			if (r.owner.gameObject.activeInHierarchy && r.body.MoveNext())
			{
				var wait = r.body.Current as WaitForSeconds;
				r.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
				r.frame = frameCount;
				routines.Add(r);
			}
		}
	}
}
