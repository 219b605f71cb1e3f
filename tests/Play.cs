using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state, as the game does across scenes: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	// Every command as the example reads it.
	public static void Run(params string[] lines) {
		foreach (string line in lines) {
			Host.Run(line);
		}
	}

	// From the title's fade-in over, a button that leads to scene.
	public static void Enter(string button, string scene) {
		Engine.Start("title");
		Run("wait 30", "tap " + button, "wait 104");
		Assert.NotEqual("scene " + scene, Scene);
		Run("wait");
		Assert.Equal("scene " + scene, Scene);
	}

	public static string Scene => Engine.Events.LastOrDefault(e => e.StartsWith("scene "));

	public static SpriteRenderer Shown(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>();
}
