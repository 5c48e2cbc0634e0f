// A plain stand-in for the Unity engine: objects of the loaded scene and their components, with only
// the members that the game's scripts, the example and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		private readonly List<Component> components = new List<Component> ();

		/// <summary>The new object joins the loaded scene.</summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			PlayerLoop.objects.Add (this);
		}

		/// <summary>Adds a component and runs its Awake when it has one.</summary>
		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			if (component is MonoBehaviour behaviour) {
				PlayerLoop.behaviours.Add (behaviour);
			}
			PlayerLoop.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return PlayerLoop.objects.FirstOrDefault (o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return PlayerLoop.objects.Where (o => o.tag == tag).ToArray ();
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		/// <summary>Setting it makes this object a child of the parent's object.</summary>
		public Transform parent;

		/// <summary>The child object with that name, else null.</summary>
		public Transform Find (string name) {
			return PlayerLoop.objects.FirstOrDefault (o => o.transform.parent == this && o.name == name)?.transform;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print (object message) {
			Debug.Log (message);
		}

		/// <summary>Runs the routine to its first yield; the player loop goes on with it when its wait has passed.</summary>
		public void StartCoroutine (IEnumerator routine) {
			PlayerLoop.Resume (routine);
		}
	}

	public class StateMachineBehaviour {
	}
}
