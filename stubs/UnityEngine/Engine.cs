// A plain stand-in for the game engine's player loop, not the engine itself: the host drives it one
// frame at a time, and play time advances by each frame's length, not by the clock.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Time {
		public static float time;
		public static float deltaTime;
	}

	public static class Engine {
		internal static readonly List<GameObject> live = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static readonly List<IEnumerator> routines = new List<IEnumerator> ();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		/// <summary>Drops every live object, as loading another scene does.</summary>
		public static void NewScene () {
			live.Clear ();
			invokes.Clear ();
			routines.Clear ();
			started.Clear ();
		}

		/// <summary>
		/// One frame of the given length: physics, Start once and then Update on every enabled
		/// MonoBehaviour, due Invokes, then a step of each coroutine.
		/// </summary>
		public static void RunFrame (float seconds) {
			Time.deltaTime = seconds;
			Time.time += seconds;
			foreach (Rigidbody body in Live<Rigidbody> ()) {
				body.Fall (seconds);
			}
			List<MonoBehaviour> behaviours = Live<MonoBehaviour> ().Where (behaviour => behaviour.enabled).ToList ();
			foreach (MonoBehaviour behaviour in behaviours.Where (started.Add).ToList ()) {
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				Call (behaviour, "Update");
			}
			foreach (var due in invokes.Where (invoke => invoke.time <= Time.time).ToList ()) {
				invokes.Remove (due);
				Call (due.behaviour, due.method);
			}
			foreach (IEnumerator routine in routines.ToList ()) {
				// A download takes no play time: the frame waits for it.
				(routine.Current as WWW)?.Wait ();
				if (!routine.MoveNext ()) {
					routines.Remove (routine);
				}
			}
		}

		static List<T> Live<T> () {
			return live.SelectMany (found => found.components.OfType<T> ()).ToList ();
		}

		static void Call (MonoBehaviour behaviour, string method) {
			behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (behaviour, null);
		}
	}
}
