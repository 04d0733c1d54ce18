// Stand-in for the Unity engine: scene objects, their components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object equals null, as in Unity.
		public static implicit operator bool (Object obj) { return !ReferenceEquals (obj, null) && !obj.destroyed; }
		public static bool operator == (Object a, Object b) { return ReferenceEquals (a ? a : null, b ? b : null); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return ReferenceEquals (this, other); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }

		public static void Destroy (Object obj, float t)
		{
			// A delay of 0 or less destroys at once, unlike Unity, which destroys only after the
			// current Update loop. Here the object compares equal to null right after the call.
			if (t <= 0) Engine.DestroyNow (obj);
			else if (obj) Engine.timedDestroys.Add (new KeyValuePair<Object, double> (obj, Engine.time + t));
		}

		// Copies a GameObject with its children and components; references inside the copy point into the copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException ("The Object you want to instantiate is null.");
			Dictionary<object, object> map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			// Only GameObjects can be copied here, since any other Object fails this cast. Unity
			// also clones components and assets.
			GameObject copy = ((GameObject)original).Copy (map, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in map.Values.OfType<Component> ()) {
				for (Type t = c.GetType (); t != typeof(Component); t = t.BaseType) {
					foreach (var field in t.GetFields (Engine.Members | System.Reflection.BindingFlags.DeclaredOnly)) {
						object value = field.GetValue (c);
						if (value is Object[] array)
							field.SetValue (c, MapArray (array, map));
						else if (value != null && map.ContainsKey (value))
							field.SetValue (c, map [value]);
					}
				}
			}
			foreach (Component c in map.Values.OfType<Component> ().ToArray ()) {
				Engine.Send (c, "Awake");
				if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Engine.Send (c, "OnEnable");
			}
			return copy;
		}

		static Array MapArray (Object[] array, Dictionary<object, object> map)
		{
			Array copy = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);
			for (int i = 0; i < array.Length; i++)
				copy.SetValue (array [i] != null && map.ContainsKey (array [i]) ? map [array [i]] : array [i], i);
			return copy;
		}

		public static T FindObjectOfType<T> () where T : Component
		{
			return Engine.scene.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted, unlike Unity, which throws for a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		bool active = true;
		internal List<Component> components = new List<Component> ();

		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.scene.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActiveChanged (this, !was);
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			// Awake is sent even when the object is inactive, unlike Unity, which waits until the
			// object first becomes active.
			Engine.Send (c, "Awake");
			if (c is Behaviour && activeInHierarchy) Engine.Send (c, "OnEnable");
			return c;
		}

		// Calls the named method on every component that has it.
		public void SendMessage (string methodName, object value)
		{
			// A message that no component has is skipped silently, unlike Unity, whose default
			// logs an error when there is no receiver.
			foreach (Component c in components.ToArray ()) Engine.Send (c, methodName, value);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.scene.Where (g => g.tag == tag && g.activeInHierarchy).ToArray (); }
		public static GameObject FindWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }

		internal GameObject Copy (Dictionary<object, object> map, Transform parent)
		{
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.active = active;
			map [this] = copy;
			map [transform] = copy.transform;
			copy.transform.SetParent (parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where (c => !(c is Transform))) {
				Component clone = c.Clone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
				map [c] = clone;
			}
			foreach (Transform child in transform.children.ToArray ()) child.gameObject.Copy (map, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		internal Component Clone ()
		{
			Component clone = (Component)MemberwiseClone ();
			if (clone is MonoBehaviour b) b.started = false;
			return clone;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (gameObject.activeInHierarchy) Engine.Send (this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Run (this, routine); }
		public void StartCoroutine (string methodName, object value) { StartCoroutine ((IEnumerator)Engine.Send (this, methodName, value)); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Transform parent { get { return parentTransform; } set { SetParent (value); } }
		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
		public Vector3 right { get { return rotation * new Vector3 (1, 0, 0); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		// Keeps the world position and rotation.
		public void SetParent (Transform newParent)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add (this);
			position = p;
			rotation = r;
		}

		/// <summary>
		/// Only a direct child's name matches, unlike Unity, which also takes paths such as "a/b".
		/// </summary>
		public Transform Find (string childName) { return children.FirstOrDefault (c => c.name == childName); }
		public Transform FindChild (string childName) { return Find (childName); }
		public Vector3 InverseTransformPoint (Vector3 point) { return Quaternion.Inverse (rotation) * (point - position); }
	}

	public class HideInInspector : Attribute { }

	public class ContextMenu : Attribute
	{
		public ContextMenu (string itemName) { }
	}
}
