// Stand-in of the Unity player's own part, which Unity has no API for: scene builders by name,
// frames of 0.02 s (Start, Update, due Invokes, coroutines, then a pending scene load), keys,
// focus, contacts, prefabs, the quit flag, and a reset for tests.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		const float FrameTime = 0.02f;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frame;
		internal static KeyCode? pressedKey;
		internal static string pendingScene;
		public static bool quitCalled { get; internal set; }

		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the named scene.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject o in GameObject.all.ToList())
				if (o.transform.parent == null && o.inScene && !o.kept)
					o.DestroyTree();
			scenes[name]();
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = FrameTime;
			Time.time = frame * FrameTime;
			List<MonoBehaviour> behaviours = Object.FindObjectsOfType<MonoBehaviour>().ToList();
			Func<MonoBehaviour, bool> live = b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started).ToList())
			{
				if (!live(behaviour))
					continue;
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.started && live(behaviour))
					behaviour.Call("Update");
			foreach (Invocation invocation in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(invocation);
				if (invocation.owner)
					invocation.owner.Call(invocation.method);
			}
			foreach (Coroutine coroutine in coroutines.ToList())
			{
				if (!coroutine.owner)
					coroutines.Remove(coroutine);
				else if (frame >= coroutine.resumeFrame && Time.time >= coroutine.resumeTime)
					coroutine.Step();
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
				Frame();
		}

		public static void PressKey(KeyCode key)
		{
			pressedKey = key;
			Frame();
			pressedKey = null;
		}

		public static void Focus(bool focus)
		{
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
				behaviour.Call("OnApplicationFocus", focus);
		}

		/// <summary>body receives OnCollisionEnter with a Collision of other.</summary>
		public static void Collide(GameObject body, GameObject other)
		{
			body.SendMessage("OnCollisionEnter", new Collision(other));
		}

		public static void TriggerStay(GameObject trigger, GameObject other)
		{
			trigger.SendMessage("OnTriggerStay", other.GetComponent<Collider>());
		}

		public static void TriggerExit(GameObject trigger, GameObject other)
		{
			trigger.SendMessage("OnTriggerExit", other.GetComponent<Collider>());
		}

		/// <summary>An object outside the scene, with its children: only Instantiate brings a copy in.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name) { inScene = false };
		}

		public static void Reset()
		{
			foreach (GameObject o in GameObject.all.ToList())
				if (o.transform.parent == null && o.inScene)
					o.DestroyTree();
			GameObject.all.Clear();
			invokes.Clear();
			coroutines.Clear();
			frame = 0;
			Time.time = 0f;
			pressedKey = null;
			pendingScene = null;
			quitCalled = false;
			PlayerPrefs.DeleteAll();
			Advertisements.Advertisement.notReady = false;
			Advertisements.Advertisement.skipped = false;
		}
	}
}
