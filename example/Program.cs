// The start: plays the engine's part on the UnityEngine stand-in. It builds each level's scene from
// the game's scripts, feeds keys, the zone trigger and frames from standard input, and prints what a
// player would see and hear.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	const string Help = "commands: F, F1 (a key for one frame), enter (walk into the zone), wait S, set OBJECT FIELD VALUE";
	static readonly string[] Sounds = { "music", "background", "heart", "silence", "crazy", "growl" };

	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.Played = s => Console.WriteLine($"{Time.time:0.00} plays {s.clip.name} at {s.transform.position}");
		Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		Console.WriteLine(Status());
		for (string line; (line = Console.ReadLine()) != null; )
		{
			Command(line);
			Console.WriteLine(Status());
		}
	}

	/// <summary>Registers the scene builder as the level loader and loads the level.</summary>
	public static void Start(int level)
	{
		Host.Loader = n =>
		{
			Console.WriteLine($"{Time.time:0.00} level {n} loaded");
			Levels.Build(n);
		};
		Application.LoadLevel(level);
		Host.Frame();
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "F":
			case "F1":
				Host.Press(Enum.Parse<KeyCode>(words[0]));
				Host.Frame();
				break;
			case "enter":
				Host.Send(Find("zone"), "OnTriggerEnter");
				break;
			case "wait" when words.Length == 2:
				Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "set" when words.Length == 4:
				(Component c, FieldInfo f) = Field(Find(words[1]), words[2]);
				f.SetValue(c, Convert.ChangeType(words[3], f.FieldType, CultureInfo.InvariantCulture));
				break;
			default:
				Console.WriteLine(Help);
				break;
		}
	}

	public static GameObject Find(string name) => Host.Scene.Find(o => o.name == name);

	/// <summary>The first component on the object with a public field of that name, as the inspector shows it.</summary>
	static (Component, FieldInfo) Field(GameObject obj, string name) =>
		obj.GetComponents<Component>().Select(c => (c, c.GetType().GetField(name))).FirstOrDefault(p => p.Item2 != null);

	static string Status()
	{
		(Component zone, FieldInfo check) = Field(Find("zone"), "lightcheck");
		Light light = Find("light")?.GetComponent<Light>();
		var bar = Host.Draws.Where(d => d.texture?.name == "barFull").Select(d => d.rect.width.ToString("0.#"));
		var screen = Host.Draws.Where(d => d.texture?.name == "screen").Select(d => d.color.a.ToString("0.000"));
		var volumes = Sounds.Select(s => $"{s}={Find(s).GetComponent<AudioSource>().volume:0.00}");
		return $"{Time.time:0.00} level={Application.loadedLevel} lightcheck={(zone == null ? "gone" : check.GetValue(zone))}"
			+ $" light={(light == null ? "none" : light.enabled.ToString())} bar={bar.FirstOrDefault() ?? "hidden"}"
			+ $" screen={screen.FirstOrDefault() ?? "none"} {string.Join(" ", volumes)}"
			+ $" monster={Find("monster(Clone)")?.transform.position.ToString() ?? "none"}"
			+ $" lamp={Find("lamp").GetComponent<Renderer>().material.mainTexture?.name ?? "none"} speaker={Find("speaker").transform.position}";
	}
}
