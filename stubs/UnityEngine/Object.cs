// Stands in for the Unity engine, which is not part of this project: objects, components and the
// transform hierarchy, only as far as the game's scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference tests false here; Unity also makes a destroyed object test false,
		/// but Remove leaves the reference true.
		/// </summary>
		public static implicit operator bool (Object o) { return o != null; }

		// A copy of the object (or of a component's object) with copies of its components; Awake runs on them.
		public static Object Instantiate (Object original)
		{
			// Awake runs on every copied behaviour even when the copy is inactive, where Unity
			// waits until it is active; component fields are shallow copies, so references to the
			// source's objects are not moved to the copy, as Unity does within the cloned
			// hierarchy.
			int first = Engine.Behaviours.Count;
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Copy(null);
			Engine.AwakeFrom(first);
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>
		/// Removes the object at once and accepts only a GameObject; Unity destroys after the
		/// current Update loop and also takes components.
		/// </summary>
		public static void Destroy (Object o) { ((GameObject)o).Remove(); }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> All = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			All.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() { return (T)Attach(new T()); }
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>
		/// An undefined tag just finds nothing here; Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return All.Find(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return All.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
		internal static List<T> Active<T> () { return All.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList(); }

		Component Attach (Component c)
		{
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				b.started = false;
				Engine.Behaviours.Add(b);
			}
			return c;
		}

		internal GameObject Copy (Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			foreach (Component c in components.Where(c => !(c is Transform)))
				copy.Attach((Component)c.MemberwiseCopy());
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void Remove ()
		{
			All.Remove(this);
			Engine.Behaviours.RemoveAll(b => b.gameObject == this);
			activeSelf = false;
			transform.parent = null;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return gameObject.animation; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		internal object MemberwiseCopy () { return MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message) { Console.WriteLine(message); }
		public void StartCoroutine (IEnumerator routine) { Engine.Advance(new Engine.Routine { Owner = this, Body = routine }); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		// Setting the parent keeps the world pose.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public Transform FindChild (string name) { return children.Find(c => c.gameObject.name == name); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
