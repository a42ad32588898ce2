using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine and empty PlayerPrefs, and plays through the example's scenes.</summary>
public abstract class Play
{
	protected readonly StringWriter log = new StringWriter();

	protected Play()
	{
		Host.Reset();
		Menu.countSBig = 0;
		MenuMonster.countSBig = 0;
		GameBillingManagerExample.testPays = false;
		Console.SetOut(log);
	}

	/// <summary>Loads the scene and runs its first frame, as the example does.</summary>
	protected static void Start(Type menu, string scene = "Menu")
	{
		Scenes.Register(menu);
		Host.LoadScene(scene);
		Host.Frame();
	}

	/// <summary>The race scene, after its intro camera's StartGame; Home leads to the given menu.</summary>
	protected static void Race(Type menu = null)
	{
		Start(menu ?? typeof(Menu), "InGame");
		Run("wait 0.1", "PathCamera.StartGame");
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
	}

	protected static bool Shown(string name) => GameObject.Find(name);
	protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	protected static Vector3 Place(string name) => GameObject.Find(name).transform.localPosition;
	protected static string Trigger(string name) => GameObject.Find(name).GetComponent<Animator>().lastTrigger;
	protected static float Z(string name) => Place(name).z;
	protected static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
}
