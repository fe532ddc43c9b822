using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part with the stand-in in stubs/. It loads scene 0, then reads a
/// command a line from standard input, runs its frames and prints the screen.
/// </summary>
public static class Program
{
	const float FrameTime = 1 / 60f;

	static GameObject pointed;

	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		Host.Frame(FrameTime);
		Show();
		for (string line; (line = System.Console.ReadLine()) != null;)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			System.Console.WriteLine("> " + line);
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Host.Log.Add("Cannot do that: " + e.Message);
			}
			// A level loads at the end of a frame: the screen is shown as it was, then in the new scene's first frame.
			bool loaded = Host.Log.Any(logged => logged.StartsWith("Loaded level"));
			Show();
			if (!loaded) continue;
			Run("wait 0");
			Show();
		}
	}

	/// <summary>Carries out one command of the README's list, then runs its frames (one at least).</summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		int frames = 1;
		GameObject car = GameObject.FindWithTag("Car");
		switch (words[0])
		{
			case "wait":
				frames = Math.Max(1, (int)Math.Round(Number(arg) / FrameTime));
				break;
			case "press":
				Host.Press(arg.Split(' ').Select(Host.Key).ToArray());
				break;
			case "axis":
				int cut = arg.LastIndexOf(' ');
				Host.Axis(arg.Substring(0, cut), Number(arg.Substring(cut + 1)));
				break;
			case "click":
				Host.Click(arg);
				break;
			case "type":
				Host.Type(arg);
				break;
			case "enter":
			case "exit":
				string message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
				GameObject trigger = GameObject.Find(arg);
				car.SendMessage(message, trigger.GetComponent<Collider>());
				trigger.SendMessage(message, car.GetComponent<Collider>());
				break;
			case "hit":
				car.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, Number(arg)) });
				break;
			case "point":
				if (pointed) pointed.SendMessage("OnMouseExit");
				pointed = arg.Length == 0 ? null : GameObject.Find(arg);
				break;
			case "load":
				Application.LoadLevel(arg);
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
		}
		for (int i = 0; i < frames; i++)
		{
			if (pointed) pointed.SendMessage("OnMouseOver");
			Host.Frame(FrameTime);
		}
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static void Show()
	{
		System.Console.WriteLine("[" + Host.LevelName + "]");
		foreach (string text in Host.Shown()) System.Console.WriteLine("  " + text.Replace("\n", " | "));
		foreach (string logged in Host.Log) System.Console.WriteLine("  log: " + logged);
		Host.Log.Clear();
	}
}
