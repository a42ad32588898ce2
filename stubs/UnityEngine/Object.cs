// Stand-in of UnityEngine.Object, GameObject and the component base classes: plain in-memory
// objects with Unity's lifetime rules (Awake, Start, Update are sent by Host), no rendering.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}

		public static Object Instantiate(Object original)
		{
			// This stub casts to GameObject, so passing a component throws InvalidCastException;
			// Unity clones a component's whole GameObject and returns the matching component.
			GameObject copy = ((GameObject)original).CloneTree(null);
			copy.name = original.name + "(Clone)";
			copy.activeSelf = true;
			copy.Wake();
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static void Destroy(Object obj)
		{
			// Here destruction takes effect at once. Unity defers Destroy to the end of the
			// current frame, so this stub's objects vanish earlier.
			if (obj is GameObject gameObject)
				gameObject.DestroyTree();
			else if (obj is Component component)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.Active().SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool inScene = true, kept;

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			all.Add(this);
		}

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeSelf)
					return false;
				return transform.parent == null ? inScene : transform.parent.gameObject.activeInHierarchy;
			}
		}

		internal static IEnumerable<GameObject> Active()
		{
			all.RemoveAll(o => o.destroyed);
			return all.Where(o => o.activeInHierarchy).ToList();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			if (component is Transform replacement)
			{
				replacement.TakePlaceOf(transform);
				components.Remove(transform);
				transform = replacement;
			}
			Attach(component);
			Wake();
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>Calls the named method, public or private, on every behaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A name that no behaviour defines is skipped silently here. Unity's default
			// RequireReceiver option logs an error instead.
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
				if (!behaviour.destroyed)
					behaviour.Call(methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Active().FirstOrDefault(o => o.name == name);
		}

		/// <summary>Sends Awake to the behaviours that are now active for the first time.</summary>
		internal void Wake()
		{
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
			{
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					behaviour.Call("Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Wake();
		}

		internal GameObject CloneTree(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component component in components)
			{
				if (component is Transform)
					continue;
				Component clone = (Component)component.Copy();
				if (clone is MonoBehaviour behaviour)
					behaviour.awoken = behaviour.started = false;
				copy.Attach(clone);
			}
			foreach (Transform child in transform.children)
				child.gameObject.CloneTree(copy.transform);
			return copy;
		}

		internal void DestroyTree()
		{
			foreach (GameObject o in all.Where(o => o.Root() == this).ToList())
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
			transform.parent = null;
		}

		internal GameObject Root()
		{
			return transform.parent == null ? this : transform.parent.gameObject.Root();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls a message method by name, public or private; a missing method is skipped.</summary>
		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.time + time });
		}

		public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void StopCoroutine(Coroutine coroutine)
		{
			Host.coroutines.Remove(coroutine);
		}
	}
}
