/*
 * Tests the loot of a run: gold bags, chests, torches and the order in which loot is chosen. Each
 * test enters the game with Play, places prefabs from the "Treasures" pool next to the player with
 * Spawn, runs frames with Do, then reads the score, saved prefs, textures and counts of active
 * objects.
 */
using UnityEngine;
using Xunit;

public class LootTests : Run {
	/// <summary>
	/// Reads the main texture name of the named child, which tells a closed chest from an open one.
	/// </summary>
	static string Texture (Transform t, string child) { return t.Find(child).renderer.material.mainTexture.name; }

	/// <summary>
	/// Counts active hearts and rupees, so the change across a touch is what one chest dropped.
	/// </summary>
	static int Loot () {
		int n = Count("heart");
		foreach (string gem in new[] { "rupeeGreen", "rupeeBlue", "rupeeRed" }) n += Count(gem);
		return n;
	}

	[Fact]
	public void GoldBagTakenByThePlayerAddsItsPointsTimesTheMultiplierAndOneCoin () {
		Play();
		Do("wait 0.1");
		// With the multiplier at 2, the 100 to 101 range below allows for the score the run itself
		// adds while waiting.
		score.multiplyer = 2;
		float before = score.scoreCounter;
		Transform bag = Spawn("goldbag", Player.position);
		Do("wait 0.05");
		Assert.False(bag.gameObject.active);
		Assert.Equal(1, PlayerPrefs.GetInt("money"));
		Assert.InRange(score.scoreCounter - before, 100, 101);
	}

	[Fact]
	public void ATouchedChestOpensOnceAndDropsItsLootAndIsClosedAgainWhenReused () {
		// Spawned before the run starts, it is the first chest that "chest" finds.
		Play();
		NoGaps();
		Cheats.invulnerable = true;
		Transform chest = Spawn("chest", Player.position + new Vector3(7, 2, 0.1f));
		// A click is not a touch, so the chest must stay closed after it.
		Do("click chest", "wait 0.1");
		Assert.Equal("chest_closed", Texture(chest, "texture"));
		Do("touch chest", "wait 0.1");
		Assert.Equal("chest_open", Texture(chest, "texture"));
		int loot = Loot();
		Assert.InRange(loot, 2, 4);
		// Touching an open chest again must add no loot.
		Do("touch chest", "wait 0.1");
		Assert.Equal(loot, Loot());

		// Despawning and spawning again must give back the same pooled transform, which starts
		// closed and opens again.
		PathologicalGames.PoolManager.Pools["Treasures"].Despawn(chest);
		Assert.Same(chest, Spawn("chest", Player.position + new Vector3(7, 2, 0.1f)));
		Assert.Equal("chest_closed", Texture(chest, "texture"));
		Do("touch chest", "wait 0.1");
		Assert.Equal("chest_open", Texture(chest, "texture"));

		// A touch held for three frames is one tap: the golden chest needs two.
		Transform golden = Spawn("chestGolden", Player.position + new Vector3(10, 2, 0.1f));
		Do("touch chestGolden", "wait 0.02", "touch chestGolden", "wait 0.02", "touch chestGolden", "wait 0.02");
		Assert.Equal("chest_golden_closed", Texture(golden, "texture"));
		// After a 0.1 s gap the next touch counts as a second tap; the test only requires that the
		// texture is no longer closed.
		Do("wait 0.1", "touch chestGolden", "wait 0.1");
		Assert.NotEqual("chest_golden_closed", Texture(golden, "texture"));
	}

	[Fact]
	public void ATouchedTorchTurnsIntoARupeeOnlyWithTheGoldHand () {
		Play();
		NoGaps();
		Cheats.invulnerable = true;
		Transform torch = Spawn("torch", Player.position + new Vector3(7, 1, 0));
		int rupees = Count("rupeeGreen");
		Do("touch torch", "wait 0.1");
		Assert.True(torch.gameObject.active);
		Shop.goldHand = true;
		Do("touch torch", "wait 0.1");
		Assert.False(torch.gameObject.active);
		Assert.Equal(rupees + 1, Count("rupeeGreen"));
	}

	[Fact]
	public void ThreeBagsInARowMakeTheNextLootAChestAndTwoChestsMakeTheNextOneGolden () {
		Play();
		Do("wait 0.1");
		// SpawnLoot is called on the prefab's LootSpawn, so the choice is tested without running
		// into segments.
		LootSpawn spawn = Prefab("archerSegment").transform.Find("LootSpawn").GetComponent<LootSpawn>();
		int bags = 0, chests = 0;
		// bags counts bags since the last chest and chests counts chests since the last golden
		// one; bag, bag, bag, chest, bag, chest, golden passes, while a fourth bag in a row fails.
		for (int i = 0; i < 40; i++) {
			int bag = Count("goldbag"), chest = Count("chest"), golden = Count("chestGolden");
			spawn.SpawnLoot();
			if (Count("goldbag") > bag) {
				Assert.True(bags < 3);
				bags++;
			} else if (Count("chest") > chest) {
				Assert.True(chests < 2);
				bags = 0;
				chests++;
			} else {
				Assert.Equal(golden + 1, Count("chestGolden"));
				bags = chests = 0;
			}
		}
		// With the key a gold bag raises the chest odds by 1.3 out of 3.
		Shop.key = true;
		// Zeroing chestChance first makes its value after one SpawnLoot equal to the rise alone,
		// checked to three places.
		LootSpawn.chestChance = 0;
		spawn.SpawnLoot();
		Assert.Equal(1.3f, LootSpawn.chestChance, 3);
	}
}
