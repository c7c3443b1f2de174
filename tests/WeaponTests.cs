/*
 * Plays the game frame by frame through the Run helpers to check the wand and the three bosses:
 * picking up and firing the wand, the chest, death and eye bosses each ending their level, and the
 * death boss's shield. FireAt steps frames until a condition holds while clicking a target, and
 * Boss enters a level from the training menu with the boss due at once and the player
 * invulnerable. Each test starts its own run and then reads game state through GameObject.Find and
 * static fields.
 */
using System;
using UnityEngine;
using Xunit;

public class WeaponTests : Run {
	/// <summary>
	/// Runs until the condition holds, clicking the named target every half second while it is on
	/// the right half of the screen; returns the largest rise of the score in one frame.
	/// </summary>
	float FireAt (string target, Func<bool> condition, float seconds) {
		float most = 0;
		// At 60 frames a second, seconds * 60 bounds the loop; 3.1 s gives at most 186 frames, and
		// the loop ends early once the condition holds.
		for (int frame = 0; frame < seconds * 60 && !condition(); frame++) {
			GameObject go = GameObject.Find(target);
			// frame % 30 allows a click every 30th frame; a target that does not exist, such as
			// "none", is never clicked, so the loop only waits.
			if (frame % 30 == 0 && go && Camera.main.WorldToScreenPoint(go.transform.position).x > Screen.width * 0.55f) Do("click " + target);
			float before = score.scoreCounter;
			Engine.Step();
			// The score is read on both sides of one step, so the result is the biggest
			// single-frame jump, which the tests compare with a kill bonus.
			most = Math.Max(most, score.scoreCounter - before);
		}
		Assert.True(condition());
		return most;
	}

	platformspawner Boss (string level) {
		Do("wait 1", "click training", "wait 0.1", "click " + level, "wait 0.02");
		platformspawner spawner = NoGaps();
		// With zero platforms before the boss, the spawner brings the boss next.
		spawner.platformsBeforeBoss = 0;
		Cheats.invulnerable = true;
		return spawner;
	}

	[Fact]
	public void TheWandArmsThePlayerWhoFiresAtThePointerOnTheRightHalfButNotAtAChest () {
		// Spawned before the run starts, they are the first that "chest" and "goldbag" find.
		Play();
		NoGaps();
		Cheats.invulnerable = true;
		Spawn("chest", new Vector3(20, 0.5f, 0.1f));
		Transform bag = Spawn("goldbag", new Vector3(26, 1.5f, 0));
		Do("wait 0.5");
		Assert.Empty(GUI.drawn);
		// Places the CollectItem taken from the deathBossSegment prefab one unit ahead of the
		// player, so the run picks it up during the next wait.
		UnityEngine.Object.Instantiate(Prefab("deathBossSegment").transform.Find("CollectItem").gameObject, Player.position + new Vector3(1, 0, 0), Quaternion.identity);
		Do("wait 0.3");
		Weapon weapon = Find<Weapon>("Player/PlayerWeapon");
		Assert.Equal(1, weapon.weaponNum);
		Assert.NotNull(GameObject.Find("Player/PlayerWeapon/texture"));
		Assert.Null(GameObject.Find("CollectItem"));

		Do("click Player", "wait 0.6");
		Assert.Equal(0, Count("fireball"));
		Rect cursor = GUI.drawn[0].Key;
		Assert.Equal("wand_1", GUI.drawn[0].Value.name);
		// GUI rects count y from the top, so the cursor centre is matched against Screen.height
		// minus the mouse y.
		Assert.Equal(Input.mousePosition.x, cursor.x + cursor.width / 2, 1);
		Assert.Equal(Screen.height - Input.mousePosition.y, cursor.y + cursor.height / 2, 1);
		Do("click chest", "wait 0.6");
		Assert.Equal(0, Count("fireball"));

		Do("click goldbag", "wait 0.02");
		Assert.Equal(1, Count("fireball"));
		// With 8 taken off x, the rest must point from the weapon to the bag at 20 units a second;
		// aim.x must equal shot.x / 20 to one decimal.
		Vector3 shot = GameObject.Find("fireball").rigidbody.velocity - new Vector3(8, 0, 0);
		Vector3 aim = Vector3.Normalize(bag.position - weapon.transform.position);
		Assert.Equal(aim.x, shot.x / 20, 1);
		Assert.Equal(aim.y, shot.y / 20, 1);
		// A second click 0.02 s later must leave the count at one.
		Do("click goldbag", "wait 0.02");
		Assert.Equal(1, Count("fireball"));
	}

	[Fact]
	public void TheChestBossDropsBagsUntilItsTimeRunsOutAndLevelOneBegins () {
		Play();
		platformspawner spawner = NoGaps();
		spawner.platformsBeforeBoss = 0;
		Cheats.invulnerable = true;
		Assert.True(Until(() => spawner.bossMode == 2, 2));
		Assert.True(Until(() => Count("lootBag") > 0, 5));
		// One long frame carries the chest past its edge; it still turns there and comes back.
		Transform chest = GameObject.Find("BossKillerChest").transform;
		Assert.True(Until(() => chest.position.x - Camera.main.transform.position.x > 10.9f, 3));
		// Ten times the time scale for a single step gives the one long frame.
		Time.timeScale = 10;
		Engine.Step();
		Time.timeScale = 1;
		Do("wait 1");
		Assert.InRange(chest.position.x - Camera.main.transform.position.x, 0, 10);
		Assert.True(Until(() => GlobalTextures.globalTexturesNum == 1, 30));
		// The target "none" is never found, so nothing is clicked; the chest leaving must still
		// raise the score by at least 2000 in one frame.
		Assert.True(FireAt("none", () => !GameObject.Find("BossKillerChest"), 3.1f) >= 2000);
		musicmanager music = Find<musicmanager>("musicmanager");
		Assert.Equal("track_2", music.audio2.clip.name);
		Assert.True(music.audio2.isPlaying);
		Assert.Equal("background_0", GameObject.Find("BackgroundManager").renderer.material.mainTexture.name);
		Assert.Null(GameObject.Find("lava"));
	}

	[Fact]
	public void TheDeathBossHitByTheWandsFireDiesAndLevelTwoBringsTheLava () {
		platformspawner spawner = Boss("level_2");
		Assert.True(Until(() => spawner.bossMode == 8, 2));
		Assert.True(FireAt("SkeletonStatus", () => GlobalTextures.globalTexturesNum == 2, 60) >= 4000);
		Assert.Null(GameObject.Find("BossDeath"));
		Do("wait 0.1");
		// The lava segments stand where LavaController recycled them to, 37 apart around the view.
		LavaController lava = Find<LavaController>("LavaController");
		Assert.True(lava.lavaTrans_0.gameObject.active && lava.lavaTrans_1.gameObject.active);
		Assert.Equal(lava.lavaTrans_0.GetComponent<Water>().StartX, lava.lavaTrans_0.position.x);
		Assert.Equal(lava.lavaTrans_0.position.x + 37, lava.lavaTrans_1.position.x);
		Assert.InRange(Camera.main.transform.position.x - lava.lavaTrans_0.position.x, 0, 52);
		Assert.Equal(1, lava.audio.volume);
		Assert.Equal("background_1", GameObject.Find("BackgroundManager").renderer.material.mainTexture.name);
		Assert.Equal("track_3", Find<musicmanager>("musicmanager").audio1.clip.name);
	}

	[Fact]
	public void TheEyeBossHitByItsOwnSpellsSentBackDiesAndLevelThreeSendsFireballsAhead () {
		platformspawner spawner = Boss("level_3");
		Assert.True(Until(() => spawner.bossMode == 12, 2));
		Assert.True(FireAt("fireballBoss", () => GlobalTextures.globalTexturesNum == 3, 60) >= 8000);
		Assert.Null(GameObject.Find("BossEye"));
		Assert.NotNull(GameObject.Find("EndGameSpawn"));
		Assert.Equal("track_4", Find<musicmanager>("musicmanager").audio2.clip.name);
		Assert.True(Until(() => Count("fireballBoss") > 0, 0.1f));
		Assert.Equal(Player.position.x + 13, GameObject.Find("fireballBoss").transform.position.x, 0);
	}

	[Fact]
	public void TheEyeBossHitAgainWhileItShrinksDiesOnce () {
		platformspawner spawner = Boss("level_3");
		Assert.True(Until(() => spawner.bossMode == 12, 2));
		BossEye eye = Find<BossEye>("BossEye");
		// The eye is hit only once it has grown to full scale.
		Assert.True(Until(() => eye.transform.localScale.x == 1, 2));
		eye.live = 1;
		float before = score.scoreCounter;
		eye.Hit();
		Do("wait 0.2");
		eye.Hit();
		Assert.True(Until(() => !GameObject.Find("BossEye"), 2));
		Do("wait 0.1");
		// One kill gives at least 8000, and a second kill bonus would push the rise past 8100, so
		// the range shows the boss died once.
		Assert.InRange(score.scoreCounter - before, 8000, 8100);
	}

	[Fact]
	public void TheShieldMovesBetweenItsEndsUntilItHasBeenDownEightTimes () {
		Play();
		Do("wait 0.1");
		GameObject segment = (GameObject)UnityEngine.Object.Instantiate(Prefab("deathBossSegment"), Player.position + new Vector3(60, 0, 0), Quaternion.identity);
		BossDeath boss = segment.GetComponentInChildren(typeof(BossDeath)) as BossDeath;
		Transform shield = boss.shield;
		boss.StartCoroutine(boss.ShieldRoutine());
		// Both extremes start at 0, so low must reach -1 and high 7.8.
		float low = 0, high = 0;
		int bottoms = 0, frames = 0;
		// The 600-frame bound ends the loop even if the shield never turns inactive, and the
		// assertion below then fails.
		while (shield.gameObject.active && frames++ < 600) {
			Engine.Step();
			low = Math.Min(low, shield.localPosition.y);
			high = Math.Max(high, shield.localPosition.y);
			// A frame counts only when y is exactly -1, so eight such frames must be seen before
			// the shield turns inactive.
			if (shield.localPosition.y == -1) bottoms++;
		}
		Assert.False(shield.gameObject.active);
		Assert.Equal(-1, low);
		Assert.Equal(7.8f, high);
		Assert.Equal(8, bottoms);
	}
}
