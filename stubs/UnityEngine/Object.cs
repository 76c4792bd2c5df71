// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with the lifetime rules the game's scripts rely on. Player runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object tests false and equals null, as in Unity.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;

		public override int GetHashCode() => base.GetHashCode();

		// Takes effect at the end of the frame.
		public static void Destroy(GameObject obj) => Player.destroyLater.Add(obj);

		public static void DestroyImmediate(GameObject obj) => Player.DestroyNow(obj);

		public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy(original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Player.Awaken(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.transform.parent = parent;
			copy.active = original.active;
			Transform from = original.transform, to = copy.transform;
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.rotation = from.rotation;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				// A shallow copy: fields of a cloned script that point into the original's
				// hierarchy still point there, whereas Unity repoints them to the matching copies.
				Component clone = (Component)c.MemberwiseClone();
				if (clone is MonoBehaviour b) b.awoken = b.started = false;
				copy.Attach(clone);
			}
			foreach (Transform child in from.children) Copy(child.gameObject, to);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;

		public Transform transform { get; }

		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Player.objects.Add(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value) Player.Awaken(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T found) return found;
			}
			return default;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		// Scripts are built through their constructors, private ones included.
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (!Player.building) Player.Awaken(this);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Player.behaviours.Add(b);
		}

		// Only active objects are found, kept ones included.
		public static GameObject Find(string name)
		{
			foreach (GameObject o in Player.objects)
			{
				if (o.name == name && o.activeInHierarchy) return o;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal bool Running => this && enabled && gameObject.activeInHierarchy;

		// Runs at once up to the first yield, then once a frame after Update.
		public void StartCoroutine(IEnumerator routine)
		{
			Player.Coroutine c = new Player.Coroutine { owner = this, routine = routine };
			Player.coroutines.Add(c);
			Player.Step(c);
		}

		internal void Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null) Player.Guard(() => m.Invoke(this, null));
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
		/// <summary>
		/// Rotation is stored per object and ignores the parents' rotations, unlike Unity, where a
		/// child's world rotation combines with its parents'.
		/// </summary>
		public Quaternion rotation { get; set; }

		// World position is the parent's position plus the local one.
		public Vector3 position
		{
			// Unlike Unity, the parent's scale and rotation play no part, so a child at local (1,
			// 0) under a parent scaled by 2 sits 1 unit away, not 2.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScale;
				for (Transform p = parentTransform; p != null; p = p.parentTransform)
				{
					s = new Vector3(s.x * p.localScale.x, s.y * p.localScale.y, s.z * p.localScale.z);
				}
				return s;
			}
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		// Direct children only, inactive ones included.
		public Transform Find(string n)
		{
			foreach (Transform c in children)
			{
				// Only whole names match, so a path such as "a/b" finds nothing here, while
				// Unity's Transform.Find follows such paths.
				if (c.gameObject.name == n) return c;
			}
			return null;
		}
	}
}
