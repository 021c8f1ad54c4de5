// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the attributes that the scripts put on their classes. Plain
// C# objects that Engine runs frame by frame; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Copies a GameObject with its components and their field values; the copy wakes on the
		/// next frame.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components.Clear ();
			foreach (Component component in source.components) {
				copy.Add (component.Copy ());
			}
			copy.SetActive (source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes a GameObject and its children out of the scene at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.dying.Add ((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			Add (new Transform ());
			Engine.objects.Add (this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		/// <summary>
		/// Active, and so is every parent above it.
		/// </summary>
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		/// <summary>
		/// Adds a component, after those that its class requires and the object lacks.
		/// </summary>
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent> (true)) {
				if (!components.Any (required.type.IsInstanceOfType)) {
					AddComponent (required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance (type);
			Add (component);
			return component;
		}

		internal void Add (Component component) {
			component.gameObject = this;
			components.Add (component);
			if (component is Transform) {
				transform = (Transform)component;
			}
		}

		/// <summary>
		/// Calls the method, public or private, on each component that has it.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				Engine.Call (component, methodName, value);
			}
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		internal virtual Component Copy () { return (Component)MemberwiseClone (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		class Invocation {
			public string method;
			public float due, rate;
		}

		List<Invocation> invocations = new List<Invocation> ();
		internal bool awake, started;

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			invocations.Add (new Invocation { method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName) { invocations.RemoveAll (i => i.method == methodName); }

		public static void print (object message) { Debug.Log (message); }

		/// <summary>
		/// Calls each invocation that has fallen due, at most once a frame.
		/// </summary>
		internal void RunInvocations () {
			foreach (Invocation invocation in invocations.ToArray ()) {
				if (invocation.due > Time.time || !invocations.Contains (invocation)) {
					continue;
				}
				invocation.due += invocation.rate;
				Engine.Call (this, invocation.method, null);
			}
		}

		internal override Component Copy () {
			MonoBehaviour copy = (MonoBehaviour)base.Copy ();
			copy.invocations = new List<Invocation> ();
			copy.awake = copy.started = false;
			return copy;
		}
	}

	/// <summary>
	/// Position and rotation, kept relative to the parent, so children follow their parent's moves.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// Setting a parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				parentTransform = value;
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate (Vector3 translation) { position += rotation * translation; }

		public void Rotate (Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis (angle, axis); }

		public void Rotate (float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle); }

		public Vector3 InverseTransformDirection (Vector3 direction) { return Quaternion.Inverse (rotation) * direction; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type type;

		public RequireComponent (Type type) { this.type = type; }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}
}
