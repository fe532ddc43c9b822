using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in is one engine: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh and plays it through the example's commands.</summary>
public abstract class Play
{
	protected Play()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		Timer.isFinished = false;
		Scenes.Register();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	protected static bool Shows(string text) => Host.Shown().Contains(text);

	protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
