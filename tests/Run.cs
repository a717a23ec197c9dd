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
		Debug.flush();
	}

	// what the commands printed
	public static string says(params string[] commands) {
		int start = printed.GetStringBuilder().Length;
		foreach (string line in commands) Player.command(line);
		Debug.flush();
		return printed.ToString().Substring(start);
	}

	public static GameObject find(string name) {
		return Player.find(name);
	}

	public static bool shown(string name) {
		return find(name).active && find(name).renderer.enabled;
	}

	public static int times(string said, string line) {
		return said.Split(line).Length - 1;
	}

	// the car in the air, turned to the angle and no longer spinning
	public static void tilt(float angle) {
		Player.car.rigidbody.angularVelocity = new Vector3(0, 0, 0);
		Player.car.transform.eulerAngles = new Vector3(0, 0, angle);
	}

	public static readonly string[] upgrades = { "red_fuel", "green_fuel", "blue_fuel", "red_acc", "green_acc", "blue_acc", "max_speed" };

	public static void own_all() {
		foreach (string upgrade in upgrades)
			PlayerPrefs.SetInt(upgrade, 1);
	}
}
