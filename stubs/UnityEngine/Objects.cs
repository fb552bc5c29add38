// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): names, tags, active state, components, the hierarchy, Destroy,
// Instantiate and messages. Plain: only what the game's scripts and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string ownName;

		public virtual string name { get => ownName; set => ownName = value; }

		// A destroyed object compares equal to null, as in the engine.
		public static implicit operator bool (Object o) => !ReferenceEquals (o, null) && !o.destroyed;
		public static bool operator == (Object a, Object b) => a ? ReferenceEquals (a, b) : !b;
		public static bool operator != (Object a, Object b) => !(a == b);
		/// <summary>
		/// Gives the bare name; Unity's ToString also adds the type in parentheses.
		/// </summary>
		public override string ToString () => name;

		// Takes effect at the end of the frame.
		public static void Destroy (Object o) => World.doomed.Add (o);

		public static void DontDestroyOnLoad (Object o) => ((o as Component)?.gameObject ?? (GameObject)o).persistent = true;

		/// <summary>
		/// Only a GameObject can be copied here: a component passed in throws an invalid cast,
		/// while Unity clones its object and returns the copy's component.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object => (T)(Object)World.Clone ((GameObject)(Object)original);

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = World.Clone ((GameObject)(Object)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, persistent, inScene;
		public string tag = "Untagged";

		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			World.Register (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			active = value;
			World.Wake (this);
		}

		public T GetComponent<T> ()
		{
			foreach (var c in components)
				if (c is T found && !c.destroyed)
					return found;
			return default;
		}

		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		/// <summary>
		/// Searches inactive children too, while Unity's default returns only components on active
		/// objects.
		/// </summary>
		public T GetComponentInChildren<T> ()
		{
			T found = GetComponent<T> ();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public T AddComponent<T> () where T : Component
		{
			var c = (T)Activator.CreateInstance (typeof (T), true);
			c.gameObject = this;
			components.Add (c);
			World.Wake (this);
			return c;
		}

		// Calls the method on every script of this object; a text argument is converted to the
		// method's parameter type.
		public void SendMessage (string methodName, object value = null)
		{
			// A missing method is skipped silently, and inactive objects get the call too. Unity
			// by default logs an error when no script receives the message and sends nothing to
			// inactive objects.
			foreach (var c in components.ToArray ())
				World.Call (c, methodName, value);
		}

		/// <summary>
		/// An unknown tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => World.objects.Find (g => g.tag == tag && g.activeInHierarchy && !g.destroyed);

		public static GameObject[] FindGameObjectsWithTag (string tag) => World.objects.FindAll (g => g.tag == tag && g.activeInHierarchy && !g.destroyed).ToArray ();
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () => gameObject.GetComponentInChildren<T> ();
		public void SendMessage (string methodName, object value = null) => gameObject.SendMessage (methodName, value);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity's property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message) => Debug.Log (message);

		public void Invoke (string methodName, float time) => World.invokes.Add ((this, methodName, Time.time + time));

		public Coroutine StartCoroutine (string methodName) => StartCoroutine ((IEnumerator)World.Call (this, methodName, null));

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			World.Resume (this, routine);
			return new Coroutine ();
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	// Children keep their local place and turn when their parent moves or turns; scale is kept but
	// not applied to positions.
	public class Transform : Component
	{
		Vector3 local;
		Quaternion localRot = Quaternion.identity;
		Transform up;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get => up;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				up?.children.Remove (this);
				up = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get => up == null ? local : up.position + up.rotation * local;
			set => local = up == null ? value : Quaternion.Inverse (up.rotation) * (value - up.position);
		}

		public Quaternion localRotation { get => localRot; set => localRot = value; }

		public Quaternion rotation {
			get => up == null ? localRot : up.rotation * localRot;
			set => localRot = up == null ? value : Quaternion.Inverse (up.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler (value); }
		public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler (value); }
		public Vector3 forward => rotation * Vector3.forward;
		public int childCount => children.Count;

		public Transform GetChild (int index) => children [index];

		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;

		public void Rotate (float x, float y, float z) => localRot = localRot * Quaternion.Euler (x, y, z);

		public void LookAt (Vector3 target)
		{
			Vector3 d = target - position;
			if (d.magnitude < 1e-6f)
				return;
			double yaw = Math.Atan2 (d.x, d.z), pitch = -Math.Asin (d.y / d.magnitude);
			rotation = Quaternion.Euler ((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}

		internal void CopyLocal (Transform source)
		{
			local = source.local;
			localRot = source.localRot;
			localScale = source.localScale;
		}
	}
}
