// Stand-in for the Unity 4 engine (UnityEngine): objects, components and their messages. It renders
// nothing; only the members that the game's scripts call, plus Engine (Engine.cs) for the host.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, GameObject.Find below checks only an object's own active flag, so it still
	/// finds a child whose parent is inactive.
	/// </summary>
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void DestroyImmediate(Object obj)
		{
			// A component passed here is only flagged as destroyed. Unity would send it OnDisable
			// and OnDestroy and take it off its object; here it gets no message and stays in the
			// component list.
			if(obj is GameObject) ((GameObject)obj).Destroy();
			else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		/// <summary>The first live component of that type on an active object, or null.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach(GameObject go in Engine.objects)
				if(go.activeSelf)
					foreach(Component c in go.components)
						if(type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return active; } }

		/// <summary>Kept across level loads when it or an object above it is kept.</summary>
		internal bool IsKept()
		{
			return kept || (transform.parent != null && transform.parent.gameObject.IsKept());
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T));
			c.gameObject = this;
			components.Add(c);
			if(active) Wake(c);
			return c;
		}

		// Awake once, then OnEnable, as Unity does when a component becomes active.
		void Wake(Component c)
		{
			if(!c.awoken)
			{
				c.awoken = true;
				Engine.Send(c, "Awake");
			}
			if(!destroyed && Engine.IsEnabled(c)) Engine.Send(c, "OnEnable");
		}

		/// <summary>
		/// Unlike Unity, this does not reach child objects. Their components get no OnEnable or
		/// OnDisable, and each child keeps its own active flag.
		/// </summary>
		public void SetActive(bool value)
		{
			if(active == value) return;
			active = value;
			foreach(Component c in components.ToArray())
			{
				if(destroyed) return;
				if(value) Wake(c);
				else if(c.awoken && Engine.IsEnabled(c)) Engine.Send(c, "OnDisable");
			}
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in components)
				if(c is T) return (T)c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = transform.GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject Find(string name)
		{
			foreach(GameObject go in Engine.objects)
				if(go.active && go.name == name) return go;
			return null;
		}

		/// <summary>OnDisable and OnDestroy to its components, then the same for its children.</summary>
		internal void Destroy()
		{
			if(destroyed) return;
			foreach(Component c in components.ToArray())
				if(active && c.awoken && Engine.IsEnabled(c)) Engine.Send(c, "OnDisable");
			foreach(Component c in components.ToArray())
				if(c.awoken) Engine.Send(c, "OnDestroy");
			destroyed = true;
			foreach(Component c in components) c.destroyed = true;
			Engine.objects.Remove(this);
			foreach(Transform child in transform.children.ToArray()) child.gameObject.Destroy();
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>This object's and its active children's components, depth first.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			if(gameObject.activeSelf)
			{
				foreach(Component c in gameObject.components)
					if(c is T) found.Add((T)c);
				foreach(Transform child in transform.children)
					found.AddRange(child.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, delay = time });
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			Engine.Step(r);
		}

		public void StopAllCoroutines()
		{
			Engine.routines.RemoveAll(r => ReferenceEquals(r.owner, this));
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Unlike Unity, position here does not depend on the parent, so moving a parent leaves its
		/// children where they were.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if((object)_parent != null) _parent.children.Remove(this);
				_parent = value;
				if((object)value != null) value.children.Add(this);
			}
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}
}
