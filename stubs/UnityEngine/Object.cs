// A plain stand-in for the game engine's object model, not the engine itself: objects, components
// and the copying of a whole object tree.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Copies the original's whole GameObject tree. Fields of the copied components that point
		/// into the original tree point at the copies; the copy is live from then on.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object {
			GameObject root = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			Copy (root, null, copies).name = root.name + "(Clone)";
			foreach (Component copy in copies.Values.OfType<Component> ()) {
				for (System.Type type = copy.GetType (); type != typeof(Object); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (field.GetValue (copy) is Object target && copies.TryGetValue (target, out Object targetCopy)) {
							field.SetValue (copy, targetCopy);
						}
					}
				}
			}
			return (T)copies [original];
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.transform.parent = parent;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			foreach (Component component in original.components.Skip (1)) {
				Component componentCopy = (Component)component.MemberwiseClone ();
				if (componentCopy is Renderer renderer) {
					renderer.material = new Material (renderer.material);
				}
				copy.components.Add (componentCopy);
				copies [component] = componentCopy;
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, copy.transform, copies);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.live.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> () {
			return components.OfType<T> ().Concat (transform.children.SelectMany (child => child.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.live.FirstOrDefault (found => found.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> () {
			return gameObject.GetComponentsInChildren<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Calls the named method once that much play time has passed.</summary>
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}

		/// <summary>Runs the routine to its first yield now, then a step each frame.</summary>
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				Engine.routines.Add (routine);
			}
		}
	}
}
