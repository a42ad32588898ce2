// The typed commands of the example: taps (Type.Method [arg]), wait, key, focus, contacts, show
// and prefs. One frame runs after each command.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Commands
{
	public static void Run(string line)
	{
		// RemoveEmptyEntries means repeated spaces never produce empty words, so "wait   1" still
		// reads "1" as the argument.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank line returns here, before Host.Frame, so it advances no frame.
		if (words.Length == 0)
			return;
		switch (words[0])
		{
		case "wait":
			// Seconds parse with the invariant culture, so "0.5" always uses a dot; Host.Run makes
			// that Math.Round(0.5 / 0.02) = 25 frames, and the frame at the end brings it to 26.
			Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "key":
			// Enum.Parse matches the KeyCode name case-sensitively, so "Escape" works and "escape"
			// throws.
			Host.PressKey(Enum.Parse<KeyCode>(words[1]));
			break;
		case "focus":
			Host.Focus(bool.Parse(words[1]));
			break;
		case "collide":
			Host.Collide(Find(words[1]), Find(words[2]));
			break;
		case "stay":
			Host.TriggerStay(Find(words[1]), Find(words[2]));
			break;
		case "exit":
			Host.TriggerExit(Find(words[1]), Find(words[2]));
			break;
		case "show":
			GameObject named = words.Length > 1 ? GameObject.Find(words[1]) : null;
			// With a name, only objects whose Depth under it is 0 or more are printed, indented
			// two spaces per level, so a grandchild of the named object gets four spaces; with no
			// name, every found Transform is printed unindented.
			if (words.Length > 1 && !named)
				Console.WriteLine(words[1] + ": not active");
			else
				foreach (Transform shown in Object.FindObjectsOfType<Transform>())
					if (words.Length == 1 || Depth(shown, named.transform) >= 0)
						Console.WriteLine(new string(' ', words.Length == 1 ? 0 : 2 * Depth(shown, named.transform)) + Describe(shown.gameObject));
			break;
		case "prefs":
			// Ordinal sorting makes the listing independent of write order and culture; without
			// the file nothing is printed.
			if (File.Exists("PlayerPrefs.txt"))
				Console.WriteLine(string.Join(Environment.NewLine, File.ReadAllLines("PlayerPrefs.txt").OrderBy(l => l, StringComparer.Ordinal)));
			break;
		default:
			Tap(words);
			break;
		}
		// Only a command that returns normally reaches this extra frame; one that throws skips it.
		Host.Frame();
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	}

	/// <summary>Calls a public method on the active component of that type, with an int argument where it parses.</summary>
	static void Tap(string[] words)
	{
		string[] parts = words[0].Split('.');
		// For "GameManager.OnHome", the type GameManager is looked up by name in the assembly that
		// holds Menu, its active instance is found, and OnHome is called on it.
		Type type = typeof(Menu).Assembly.GetType(parts[0]) ?? throw new ArgumentException("unknown command " + words[0]);
		object target = typeof(Object).GetMethod("FindObjectOfType").MakeGenericMethod(type).Invoke(null, null);
		if (target == null)
			throw new ArgumentException("no active " + parts[0]);
		MethodInfo method = type.GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public) ?? throw new ArgumentException("no public method " + words[0]);
		// A second word that is not an int is passed as a string, so "Type.Method Front" passes
		// "Front"; with no argument, args is null, which suits a parameterless method; any words
		// after the second are ignored.
		object[] args = words.Length < 2 ? null : new object[] { int.TryParse(words[1], out int number) ? number : words[1] };
		method.Invoke(target, args);
	}

	/// <summary>How far below top the part is; -1 when it is not within top.</summary>
	static int Depth(Transform part, Transform top)
	{
		// Counting starts at part itself, so top gives 0 and a grandchild of top gives 2; an
		// object outside top walks past the root and returns -1.
		for (int depth = 0; part != null; depth++, part = part.parent)
			if (part == top)
				return depth;
		return -1;
	}

	static string Describe(GameObject obj)
	{
		string text = obj.name + " " + obj.transform.localPosition;
		Vector3 angles = obj.transform.localEulerAngles;
		if (angles.x != 0 || angles.y != 0 || angles.z != 0)
			text += " rotation " + angles;
		foreach (Component component in obj.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			text += " | " + component.GetType().Name;
			if (component is Text label)
				text += " \"" + label.text + "\"";
			if (component is Image image)
				text += " fill=" + image.fillAmount.ToString(CultureInfo.InvariantCulture) + " sprite=" + (image.sprite ? image.sprite.name : "none");
			if (component is Animator animator && animator.lastTrigger != null)
				text += " trigger=" + animator.lastTrigger;
			if (component is Behaviour behaviour && !behaviour.enabled)
				text += " (disabled)";
		}
		return text;
	}
}
