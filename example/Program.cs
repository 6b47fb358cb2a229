// Does Unity's part for the game's scripts: builds each scene's objects in code, runs the frames and
// passes the input typed on standard input, one command a line (see the README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try { Command(line); }
			catch (Exception e) { Console.WriteLine(e.Message); }
		}
	}

	public static void Start() { Engine.Begin(Scenes.Build, 0); }

	public static void Command(string line)
	{
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		switch (a[0])
		{
			case "frames":
				for (int i = int.Parse(a[1]); i > 0 && !Engine.quit; i--) Engine.Frame();
				break;
			case "down":
				Input.SetMouse(new Vector3(float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture)), true);
				break;
			case "up":
				Input.SetMouse(Input.mousePosition, false);
				break;
			case "click":
				Command("down " + a[1] + " " + a[2]);
				Command("frames 1");
				Command("up");
				Command("frames 1");
				break;
			case "send":
				Find(a[1]).SendMessage(a[2]);
				break;
			case "set":
				Set(Find(a[1]), a[2], string.Join(" ", a.Skip(3)));
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + a[0]);
				break;
		}
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) throw new ArgumentException("no object " + name);
		return g;
	}

	// Sets the public field of the first component on the object that has one.
	static void Set(GameObject g, string field, string value)
	{
		foreach (Component c in g.GetComponents(typeof(Component)))
		{
			FieldInfo f = c.GetType().GetField(field);
			if (f == null) continue;
			f.SetValue(c, Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
			return;
		}
		throw new ArgumentException("no field " + field + " on " + g.name);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel);
		foreach (GameObject g in Engine.Objects)
			Console.WriteLine("  " + g.name + " " + g.transform.position + (g.guiText ? " \"" + g.guiText.text + "\"" : ""));
		foreach (string drawn in GUI.drawn)
			Console.WriteLine("  " + drawn);
	}
}
