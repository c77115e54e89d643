// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform, with the
// Unity 4 shortcuts the game calls. Destroyed objects compare equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool live(Object o) { return (object)o != null && !o.destroyed; }

		public static implicit operator bool(Object o) { return live(o); }
		public static bool operator ==(Object a, Object b) { return (object)a == null || (object)b == null ? !live(a) && !live(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o, float t = 0) { Engine.destroyLater(o, t); }
		public static void DestroyImmediate(Object o) { Engine.kill(o); }
		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).keep = true; }

		public static Object Instantiate(Object original)
		{
			var mesh = original as Mesh;
			if (mesh != null)
			{
				return new Mesh { vertices = (Vector3[])mesh.vertices.Clone(), colors = (Color[])mesh.colors.Clone() };
			}
			return Engine.copy((GameObject)original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.copy((GameObject)original, position, rotation);
		}
	}

	public class GameObject : Object
	{
		public int layer;
		internal bool keep;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			attach(typeof(Transform));
			Engine.scene.Add(this);
		}

		// As in Unity, a destroyed object's components can't be reached.
		List<Component> live { get { return destroyed ? throw new MissingReferenceException(name + " has been destroyed") : components; } }

		public Transform transform { get { return (Transform)live[0]; } }
		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return Component.required<AudioSource>(this); } }
		public Rigidbody rigidbody { get { return Component.required<Rigidbody>(this); } }

		public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(go => go.name == name); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = attach(type);
			Engine.send(c, "Awake");
			return c;
		}

		internal Component attach(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
			}
			var c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return live.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return live.OfType<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>() { return transform.tree().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray(); }

		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return destroyed ? throw new MissingReferenceException(GetType().Name + " has been destroyed") : go.transform; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }

		internal static T required<T>(GameObject go) where T : Component
		{
			return go.GetComponent<T>() ?? throw new MissingComponentException(go.name + " has no " + typeof(T).Name);
		}

		public Rigidbody2D rigidbody2D { get { return required<Rigidbody2D>(go); } }
		public Rigidbody rigidbody { get { return required<Rigidbody>(go); } }
		public AudioSource audio { get { return required<AudioSource>(go); } }
		public Renderer renderer { get { return required<Renderer>(go); } }
		public ParticleSystem particleSystem { get { return required<ParticleSystem>(go); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.startCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return _parent; }
			set
			{
				// Keeps the world position, as Unity does.
				var p = position;
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				position = p;
			}
		}

		public Transform GetChild(int index) { return children[index]; }

		internal IEnumerable<Transform> tree() { return new[] { this }.Concat(children.ToArray().SelectMany(c => c.tree())); }

		Vector3 toParent(Vector3 p) { return localPosition + localRotation * new Vector3(localScale.x * p.x, localScale.y * p.y, localScale.z * p.z); }
		Vector3 toWorld(Vector3 p) { return _parent == null ? toParent(p) : _parent.toWorld(toParent(p)); }

		// The inverse of toWorld: a world point in the space this transform's children live in.
		Vector3 fromWorld(Vector3 world)
		{
			var p = localRotation.inverse * ((_parent == null ? world : _parent.fromWorld(world)) - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.toWorld(localPosition); }
			set { localPosition = _parent == null ? value : _parent.fromWorld(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : _parent.rotation.inverse * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get
			{
				var s = _parent == null ? new Vector3(1, 1, 1) : _parent.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class MissingComponentException : Exception
	{
		public MissingComponentException(string message) : base(message) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
}
