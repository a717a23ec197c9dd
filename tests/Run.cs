// Runs the player as README starts it: a fresh run from a scene, then the player's own commands.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Run {
	static StringWriter printed;

	public static void from(string scene) {
		printed = new StringWriter();
		System.Console.SetOut(printed);
		Player.boot(scene);
	}

	// what the run has printed so far
	public static string says(params string[] commands) {
		foreach (string line in commands) Player.command(line);
		Debug.flush();
		return printed.ToString();
	}

	public static GameObject find(string name) {
		return Player.find(name);
	}
}
