using System;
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

	// Frames until done, within a bound.
	public static void Until(Func<bool> done) {
		for (int i = 0; i < 20000 && !done(); i++) {
			Host.Run("wait");
		}
		Assert.True(done());
	}

	// From the title, once its fade-in is over, a button that leads to scene 105 frames after the
	// tap; then the scene's first frame.
	public static void Enter(string button, string scene) {
		Engine.Start("title");
		Run("wait 30", "tap " + button, "wait 104");
		Assert.NotEqual("scene " + scene, Scene);
		Run("wait");
		Assert.Equal("scene " + scene, Scene);
		Run("wait");
	}

	public static string Scene => Engine.Events.LastOrDefault(e => e.StartsWith("scene "));

	// What happened since the last scene load began.
	public static string[] SinceLoad => Engine.Events.Skip(Engine.Events.LastIndexOf(Scene)).ToArray();

	public static string Chars(string name) => Host.Chars(name);

	public static SpriteRenderer Shown(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>();
}
