// Example host: builds scene rogo on the engine stand-in and runs the commands read from standard
// input, one a line, printing scene loads, sounds and URLs as they happen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Reads CharParent's non-public static string _decode once, by reflection. Chars looks up a
	/// chip's character in it by the number in the chip's sprite name.
	/// </summary>
	static readonly string glyphs = (string)typeof(CharParent).GetField("_decode", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

	public static void Main(string[] args) {
		// Input.Clear leaves touchSupported alone, so the --touch choice holds for the whole run.
		Input.touchSupported = args.Contains("--touch");
		Engine.Report = Console.WriteLine;
		Engine.Start("rogo");
		string line;
		while ((line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	/// <summary>
	/// wait N, tap NAME, tap X Y, press B..., touch NAME..., show.
	/// </summary>
	public static void Run(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) {
			return;
		}
		switch (w[0]) {
			case "wait":
				// A bare wait runs one frame and wait 3 runs three. A count of zero or less runs
				// none, and int.Parse throws on a word that is not a number.
				for (int n = w.Length > 1 ? int.Parse(w[1]) : 1; n > 0; n--) {
					Engine.Step();
				}
				return;
			case "tap":
				// Two numbers are a world point, so tap 2 3 presses at screen (520, 780). Any
				// other form takes the second word as an object name, and Place reports an unknown
				// or missing name and returns null.
				Vector3? at = w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
					&& float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y) ? new Vector3(x, y) : Place(w.ElementAtOrDefault(1));
				// No frame runs when no point was found.
				if (at != null) {
					Input.mouseDown = true;
					Input.mousePosition = Camera.main.WorldToScreenPoint(at.Value);
					Engine.Step();
				}
				return;
			case "press":
				Input.buttonsDown.AddRange(w.Skip(1));
				Engine.Step();
				return;
			case "touch":
				// Unknown names are reported and left out, yet the frame still runs with the
				// touches that remain.
				Input.touches = w.Skip(1).Select(Place).Where(p => p != null).Select(p => new Touch { position = Camera.main.WorldToScreenPoint(p.Value) }).ToArray();
				Engine.Step();
				return;
			case "show":
				foreach (GameObject o in Engine.Objects.Where(o => o.activeSelf)) {
					SpriteRenderer r = o.GetComponent<SpriteRenderer>();
					if (r != null && r.enabled) {
						Vector3 p = o.transform.position;
						Color c = r.color;
						Console.WriteLine(FormattableString.Invariant($"{o.name} ({p.x:0.##}, {p.y:0.##}) {r.sprite?.name ?? "none"} color ({c.r:0.##}, {c.g:0.##}, {c.b:0.##}, {c.a:0.##})"));
					}
					if (o.GetComponent<Text>() != null) {
						Console.WriteLine($"{o.name} text \"{o.GetComponent<Text>().text}\"");
					}
					if (o.GetComponent<CharParent>() != null) {
						Console.WriteLine($"{o.name} chars \"{Chars(o.name)}\"");
					}
				}
				return;
		}
		Console.WriteLine("unknown command: " + w[0]);
	}

	// What the chips of a CharParent show, a blank chip as '?'.
	public static string Chars(string name) {
		string s = "";
		foreach (Transform t in GameObject.Find(name).transform) {
			Sprite sp = t.GetComponent<SpriteRenderer>().sprite;
			// Chip sprites are named font_ and a number, so Substring(5) keeps the number: font_33
			// gives the character at index 33.
			s += sp == null ? '?' : glyphs[int.Parse(sp.name.Substring(5))];
		}
		return s;
	}

	static Vector3? Place(string name) {
		GameObject o = name == null ? null : GameObject.Find(name);
		if (o == null) {
			Console.WriteLine("no such object: " + name);
			return null;
		}
		return o.transform.position;
	}
}
