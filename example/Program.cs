// The start: loads level N (0 when none is given) and runs frames from typed commands, printing after
// each what the last frame drew.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

const string Commands = "commands: click X Y | key D | frames N | destroy NAME | show | quit";

Levels.Register();
Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 0);
string line;
while((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try
	{
		switch(words[0])
		{
			case "click": Engine.Frame((float.Parse(words[1]), float.Parse(words[2]))); break;
			case "key": Engine.Frame(null, Enum.Parse<KeyCode>(words[1])); break;
			case "frames": for(int i = int.Parse(words[1]); i > 0; i--) Engine.Frame(); break;
			case "destroy": UnityEngine.Object.Destroy(GameObject.Find(words[1])); Engine.Frame(); break;
			case "show": Engine.Frame(); Show(); break;
			default: Console.WriteLine(Commands); continue;
		}
	}
	catch(Exception e) when(e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
	{
		Console.WriteLine(Commands);
		continue;
	}
	foreach(var d in GUI.drawn)
	{
		Console.WriteLine(d.kind + " \"" + d.text + "\" " + d.rect);
	}
}

// Each active object with its position, and each of its components with their public fields.
static void Show()
{
	foreach(GameObject o in Engine.objects.Where(o => o.activeSelf))
	{
		Console.WriteLine(o.name + " " + o.transform.position);
		foreach(Component c in o.components)
		{
			var fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Select(f => f.Name + "=" + Format(f.GetValue(c)));
			Console.WriteLine("\t" + c.GetType().Name + ": " + string.Join(", ", fields));
		}
	}
}

static object Format(object value)
{
	return value is Array array ? "[" + string.Join(", ", array.Cast<object>()) + "]" : value;
}
