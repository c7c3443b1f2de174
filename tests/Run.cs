using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh game through the example host: its scenes, its typed commands and a fixed seed.
/// </summary>
public abstract class Run {
	protected readonly Host host;
	protected readonly StringWriter output = new StringWriter(), errors = new StringWriter();

	protected Run () {
		Version.fullVersion = false;
		Cheats.cheatsOn = false;
		Cheats.startLevel = 0;
		Cheats.invulnerable = false;
		Shop.itemWand = Shop.goldHand = Shop.ring = Shop.pipe = Shop.key = Shop.extraHeartContainer = false;
		AdControl.gameOvers = 3;
		LootSpawn.lootChanche = LootSpawn.chestGoldenChance = 0;
		LootSpawn.chestChance = 0;
		musicmanager.muted = false;
		AdBuddizBinding.cached = false;
		UICamera.hoveredObject = null;
		// The ad stand-in writes to standard output, as the host does.
		Console.SetOut(output);
		host = new Host(output, errors);
		host.Start(1);
	}

	protected void Do (params string[] lines) {
		foreach (string line in lines) host.Run(line);
	}

	/// <summary>
	/// Runs frames until the condition holds; false when it does not within the time.
	/// </summary>
	protected bool Until (Func<bool> condition, float seconds) {
		for (int frame = 0; frame < seconds * 60; frame++) {
			if (condition()) return true;
			Engine.Step();
		}
		return condition();
	}

	/// <summary>
	/// A prefab of the running scene, kept under its inactive "prefabs" object.
	/// </summary>
	protected static GameObject Prefab (string name) {
		foreach (GameObject go in Engine.Objects) if (go.name == name && go.transform.parent && go.transform.parent.name == "prefabs") return go;
		return null;
	}

	/// <summary>
	/// Into the game from the menu; the scene is loaded and has not started yet.
	/// </summary>
	protected void Play () { Do("wait 1", "click play", "wait 0.02"); }

	/// <summary>
	/// A run without gaps, for tests that need the player alive.
	/// </summary>
	protected static platformspawner NoGaps () {
		platformspawner spawner = Find<platformspawner>("platformspawner");
		spawner.platforms = Array.FindAll(spawner.platforms, p => p.name != "gapSegment");
		return spawner;
	}

	protected static Transform Spawn (string prefab, Vector3 position) {
		return PathologicalGames.PoolManager.Pools["Treasures"].Spawn(Prefab(prefab).transform, position, Quaternion.identity);
	}

	protected int Ads () { return output.ToString().Split("ad shown").Length - 1; }

	protected static Transform Player { get { return GameObject.Find("Player").transform; } }

	protected static int Count (string name) {
		int n = 0;
		foreach (GameObject go in Engine.Objects) if (go.name == name && go.activeInHierarchy) n++;
		return n;
	}

	protected static T Find<T> (string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static string Text (string name) { return Find<UILabel>(name).text; }
}
