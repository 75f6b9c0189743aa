// The host's part: starts the game as Unity would, then feeds a player's input, one command a
// line from standard input (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		// Boot must come first: it registers the scenes in build order and builds the kept
		// objects, so level 0 here is MainMenu_KS.
		Scenes.Boot ();
		Application.LoadLevel (0);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	public static void Run (string line)
	{
		// Runs of spaces give no empty words, so a blank or space-only line is skipped, like a
		// line whose first word starts with #.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w [0].StartsWith ("#")) {
			return;
		}
		// A missing word throws IndexOutOfRangeException inside the try, so a short or bad line
		// prints one message and reading goes on.
		try {
			switch (w [0]) {
			case "load":
				Application.LoadLevel (w [1]);
				break;
			case "wait":
				Host.Wait (Number (w [1]));
				break;
			case "click":
				Click (FindType (w [1]), w [2], w.Skip (3).ToArray ());
				break;
			case "set":
				FieldInfo field = FindType (w [1]).GetField (w [2]);
				// Static fields take a null target, and instance fields go to the first active
				// object of the declaring type. For example, set PopUp videoCash 50 converts "50"
				// to int and stores it on the active PopUp.
				field.SetValue (field.IsStatic ? null : Target (field.DeclaringType), Value (w [3], field.FieldType));
				break;
			case "key":
				Host.PressKey (Enum.Parse<KeyCode> (w [1]));
				break;
			case "touch":
				Host.SetTouch (Number (w [1]), Number (w [2]), Enum.Parse<TouchPhase> (w [3]));
				break;
			case "push":
				Host.Find (w [1]).GetComponent<Rigidbody> ().AddForce (new Vector3 (Number (w [2]), Number (w [3]), Number (w [4])), ForceMode.Impulse);
				break;
			case "location":
				Host.SetLocation (Number (w [1]), Number (w [2]));
				break;
			case "show":
				// All remaining words form the name, so names with spaces work, and Host.Find also
				// finds inactive objects.
				string name = string.Join (" ", w.Skip (1));
				Show (Host.Find (name) ?? throw new ArgumentException ("no object " + name));
				break;
			default:
				throw new ArgumentException ("unknown command " + w [0]);
			}
		} catch (Exception e) {
			// Reflection wraps a game exception in TargetInvocationException, so the inner message
			// is printed instead.
			Console.WriteLine ("Exception: " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
	}

	/// <summary>
	/// Calls a public method as a UI button or another script would; an IEnumerator result is
	/// started as a coroutine.
	/// </summary>
	static void Click (Type type, string methodName, string[] args)
	{
		// Overloads are told apart only by their argument count; when nothing matches, First
		// throws and Run reports it.
		MethodInfo method = type.GetMethods ().First (m => m.Name == methodName && m.GetParameters ().Length == args.Length);
		object target = method.IsStatic ? null : Target (type);
		object result = method.Invoke (target, method.GetParameters ().Select ((p, i) => Value (args [i], p.ParameterType)).ToArray ());
		if (result is IEnumerator routine) {
			((MonoBehaviour)target).StartCoroutine (routine);
		}
	}

	static object Target (Type type)
	{
		return UnityEngine.Object.FindObjectOfType (type) ?? throw new ArgumentException ("no active " + type.Name);
	}

	static Type FindType (string name)
	{
		// The name is looked up first as a full type name in the game's assembly, then as the
		// simple name of any engine type, such as Rigidbody.
		return typeof(GameController).Assembly.GetType (name) ?? typeof(GameObject).Assembly.GetTypes ().First (t => t.Name == name);
	}

	static object Value (string text, Type type)
	{
		// Enums are parsed by member name; other types use the invariant culture, so "0.5" always
		// reads as a half.
		return type.IsEnum ? Enum.Parse (type, text) : Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
	}

	static float Number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static void Show (GameObject go)
	{
		Console.WriteLine (go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position + " turned " + go.transform.eulerAngles);
		// Skip(1) leaves out the Transform, which is always the first component and whose position
		// and rotation are already printed.
		foreach (Component c in go.GetComponents<Component> ().Skip (1)) {
			Console.WriteLine ("  " + c);
		}
	}
}
