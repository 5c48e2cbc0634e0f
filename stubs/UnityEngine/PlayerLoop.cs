// A plain stand-in for the Unity engine: the player loop that runs the loaded scene's frames from the
// keys the host hands it, with time, input, waits and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>The host's side of the stand-in: it registers the method that builds each scene, by
	/// build index, and runs the frames.</summary>
	public static class PlayerLoop {
		public static readonly List<Action> scenes = new List<Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		private static readonly List<(IEnumerator routine, float due)> waiting = new List<(IEnumerator, float)> ();
		internal static int loadedScene = -1;
		internal static int pendingScene = -1;
		internal static bool inFrame;

		/// <summary>Runs one frame of Time.deltaTime with these keys held ("1", "2", "3", "r", "left", "right").</summary>
		public static void Frame (params string[] keys) {
			inFrame = true;
			Input.Hold (keys);
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.started).ToArray ()) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray ()) {
				Call (behaviour, "Update");
			}
			foreach (var wait in waiting.Where (w => w.due <= Time.time).ToArray ()) {
				waiting.Remove (wait);
				Resume (wait.routine);
			}
			Time.frameCount++;
			inFrame = false;
			if (pendingScene >= 0) {
				Load ();
			}
		}

		/// <summary>Every object goes and the pending scene's method builds it anew.</summary>
		internal static void Load () {
			loadedScene = pendingScene;
			pendingScene = -1;
			objects.Clear ();
			behaviours.Clear ();
			waiting.Clear ();
			scenes [loadedScene] ();
		}

		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ()) {
				waiting.Add ((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		internal static void Call (object target, string method) {
			target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Time {
		internal static int frameCount;
		public static float deltaTime => 1f / 60;
		public static float time => frameCount / 60f;
	}

	public enum KeyCode { Alpha1 = '1', Alpha2 = '2', Alpha3 = '3', R = 'r' }

	public static class Input {
		private static HashSet<string> held = new HashSet<string> ();
		private static HashSet<string> heldBefore = new HashSet<string> ();

		internal static void Hold (string[] keys) {
			heldBefore = held;
			held = new HashSet<string> (keys);
		}

		public static bool GetKey (KeyCode key) {
			return held.Contains (((char)key).ToString ());
		}

		/// <summary>True only in the frame the key goes down.</summary>
		public static bool GetKeyDown (string name) {
			return held.Contains (name) && !heldBefore.Contains (name);
		}

		public static bool GetKeyDown (KeyCode key) {
			return GetKeyDown (((char)key).ToString ());
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
	}

	public static class SceneManager {
		/// <summary>Takes effect at the end of the frame, or at once outside one.</summary>
		public static void LoadScene (int sceneBuildIndex) {
			PlayerLoop.pendingScene = sceneBuildIndex;
			if (!PlayerLoop.inFrame) {
				PlayerLoop.Load ();
			}
		}

		public static Scene GetActiveScene () {
			return new Scene { buildIndex = PlayerLoop.loadedScene };
		}
	}
}
