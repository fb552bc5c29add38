// The host's part: loads scene 0, then takes typed commands from standard input, one a line (the
// README lists them). End of input quits as `quit` does.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Registers the scenes first: Host.Load only builds a level whose index is below the registered
// count, so otherwise nothing loads.
Sahneler.Kaydet ();
Host.Load (0);
string line;
// Host.quit is tested before reading, so a quit from a command or a script ends the loop without
// waiting for another line.
while (!Host.quit && (line = Console.ReadLine ()) != null) {
	string[] words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	// A split into at most three keeps the text after the second word as typed, so `type Name a
	// b` sets "a  b" with both spaces.
	string[] three = line.Trim ().Split (' ', 3);
	string target = words.Length > 1 ? words [1] : null, rest = three.Length > 2 ? three [2] : "";
	switch (words [0]) {
	case "wait":
		// Run steps 60 frames a second, so `wait 0.5` runs 30 frames.
		Host.Run (float.Parse (target, CultureInfo.InvariantCulture));
		break;
	case "send":
		Host.Send (target, words [2], words.Length > 3 ? words [3] : null);
		break;
	case "click":
		Host.Click (target);
		break;
	case "press":
		Host.Press (target);
		break;
	case "release":
		Host.Release (target);
		break;
	case "type":
		Host.Act (target, go => {
			if (go.GetComponent<Text> () != null)
				go.GetComponent<Text> ().text = rest;
			else
				go.GetComponent<Slider> ().value = float.Parse (rest, CultureInfo.InvariantCulture);
		});
		break;
	case "axis":
		// Every word between the command and the last one forms the axis name, so `axis Mouse X
		// 0.5` sets "Mouse X" to 0.5.
		CFInput.SetAxis (string.Join (" ", words [1..^1]), float.Parse (words [^1], CultureInfo.InvariantCulture));
		break;
	case "load":
		Host.Load (int.Parse (target));
		break;
	case "show" when target == null:
		foreach (var text in Host.Each<Text> ())
			Console.WriteLine (text.name + ": " + text.text);
		break;
	case "show":
		var go = Host.Find (target);
		if (go == null) {
			Console.WriteLine ("No object " + target);
			break;
		}
		Console.WriteLine ($"{go.name}: active {go.activeInHierarchy}, position {go.transform.position}, angles {go.transform.eulerAngles}");
		foreach (var c in go.GetComponents<Component> ())
			foreach (var f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
				Console.WriteLine ($"  {c.GetType ().Name}.{f.Name} = {f.GetValue (c)}");
		break;
	case "count":
		Console.WriteLine (GameObject.FindGameObjectsWithTag (target).Length);
		break;
	case "quit":
		Application.Quit ();
		break;
	default:
		Console.WriteLine ("Unknown command: " + words [0]);
		break;
	}
}
// Skipped when quit already ran, so OnApplicationQuit is called once.
if (!Host.quit)
	Application.Quit ();
