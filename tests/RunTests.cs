/*
 * Tests a run in the game scene: movement and camera, score and multiplier, lives and hearts, game
 * over with its highscore and ads, pausing and the cheat keys. Most tests enter with Play, strip
 * gaps with NoGaps and make the player invulnerable, then drive frames with Do and Until and read
 * positions, textures, collider sizes and static state. InView selects pickups from 2 to 12 units
 * ahead, where the tests wait for one before timing an approach.
 */
using UnityEngine;
using Xunit;

public class RunTests : Run {
	/// <summary>
	/// Only x is compared.
	/// </summary>
	static bool InView (GameObject go) { return go.transform.position.x > Player.position.x + 2 && go.transform.position.x < Player.position.x + 12; }

	static string Texture (string name) { return GameObject.Find(name).renderer.material.mainTexture.name; }

	[Fact]
	public void PlayerRunsWithTheCameraJumpsOnWSlidesOnSAndTheArrowsDoTheSame () {
		Play();
		NoGaps();
		Cheats.invulnerable = true;
		Do("wait 0.5");
		Transform cam = GameObject.Find("Main Camera").transform;
		// The ground height read here is the reference for every later height check.
		float x = Player.position.x, ahead = cam.position.x - x, ground = Player.position.y;
		// W lifts the player more than 1.5 above ground within 0.3 s, and a second later it is
		// back down, to two places.
		Do("key w", "wait 0.3");
		Assert.True(Player.position.y > ground + 1.5f);
		Assert.Equal("jump0_new", Texture("Player/standing"));
		Do("wait 1");
		Assert.Equal(ground, Player.position.y, 2);
		Assert.StartsWith("run", Texture("Player/standing"));
		Assert.InRange(Player.position.x - x, 10.3f, 10.5f);
		// The camera keeps the same lead over the player as before the jump.
		Assert.Equal(ahead, cam.position.x - Player.position.x, 2);

		// S swaps the standing sprite for the sliding one and halves the collider height from 1.9
		// to 0.95 until the player stands again.
		Do("key s", "wait 0.1");
		Assert.NotNull(GameObject.Find("Player/sliding"));
		Assert.Null(GameObject.Find("Player/standing"));
		Assert.Equal(0.95f, Player.GetComponent<BoxCollider>().size.y, 3);
		Do("wait 1");
		Assert.NotNull(GameObject.Find("Player/standing"));
		Assert.Equal(1.9f, Player.GetComponent<BoxCollider>().size.y, 3);

		// The touch arrows act like W and S.
		Do("touch up", "wait 0.3");
		Assert.True(Player.position.y > ground + 1.5f);
		Do("wait 1", "touch down", "wait 0.1");
		Assert.NotNull(GameObject.Find("Player/sliding"));

		// Segments are kept ahead of the camera and removed 32 behind it.
		Do("wait 8");
		float first = float.MaxValue, last = float.MinValue;
		foreach (GameObject go in Engine.Objects) {
			if (!go.activeInHierarchy || !go.GetComponent<platform>()) continue;
			first = System.Math.Min(first, go.transform.position.x);
			last = System.Math.Max(last, go.transform.position.x);
		}
		// The farthest-behind active segment must lie between 32.2 and 16 behind the camera.
		Assert.InRange(first, cam.position.x - 32.2f, cam.position.x - 16);
		Assert.True(last > cam.position.x + 16);
	}

	[Fact]
	public void ScoreGrowsFasterWhenHarderAndTheMultiplierRisesWhenTakenAndResetsWhenPassed () {
		Play();
		Do("wait 0.8");
		float easy = score.scoreCounter;
		host.Start(1);
		// Difficulty 2 is saved before the second Play so the new run uses it; its score over the
		// same 0.8 s must be 1.4 times the first.
		PlayerPrefs.SetInt("difficulty", 2);
		Play();
		NoGaps();
		Cheats.invulnerable = true;
		Do("wait 0.8");
		Assert.Equal(1.4f, score.scoreCounter / easy, 2);

		// A pickup well inside the view has had its segment's Start, which shows one in ten.
		GameObject taken = null, passed = null;
		Assert.True(Until(() => (taken = GameObject.Find("multiplier")) && InView(taken), 60));
		float before = score.multiplyer;
		Assert.True(Until(() => Player.position.x > taken.transform.position.x, 6));
		// Reaching the pickup raises the multiplier by 1, with up to 0.1 more allowed for the
		// run's own growth.
		Assert.InRange(score.multiplyer, before + 1, before + 1.1f);
		Assert.True(Until(() => (passed = GameObject.Find("multiplier")) && InView(passed), 60));
		Assert.True(Until(() => passed.transform.position.x - Player.position.x < 1.2f, 6));
		// Sliding as the second pickup comes within 1.2 passes under it without taking it, and the
		// multiplier falls back to 1.
		Do("key s");
		Assert.True(Until(() => Player.position.x > passed.transform.position.x + 3.2f, 3));
		Assert.Equal(1, score.multiplyer);
	}

	[Fact]
	public void AHitCostsALifeThatTheHeartsShowAHeartHealsAndAContainerAddsOne () {
		Play();
		NoGaps();
		// Invulnerability is set only after the player has lost one life on its own, going from 3
		// to 2.
		Assert.True(Until(() => playercontrols.playerLives == 2, 30));
		Cheats.invulnerable = true;
		Do("wait 0.1");
		Assert.Equal("heart", Find<UITexture>("heart_2").mainTexture.name);
		Assert.Equal("heart_black", Find<UITexture>("heart_3").mainTexture.name);
		Assert.Null(GameObject.Find("heart_4"));
		Spawn("heart", Player.position);
		Do("wait 0.1");
		Assert.Equal(3, playercontrols.playerLives);
		Assert.Equal("heart", Find<UITexture>("heart_3").mainTexture.name);
		// A heart at full lives leaves them at the maximum of 3.
		Spawn("heart", Player.position);
		Do("wait 0.1");
		Assert.Equal(3, playercontrols.playerLives);

		GameObject container = null;
		Assert.True(Until(() => container = GameObject.Find("HeartContainer"), 60));
		// Moving the container onto the player raises both maximum and current lives to 4 and adds
		// heart_4.
		container.transform.position = Player.position;
		Do("wait 0.1");
		Assert.Equal(4, playercontrols.playerMaxLives);
		Assert.Equal(4, playercontrols.playerLives);
		Assert.NotNull(GameObject.Find("heart_4"));
	}

	[Fact]
	public void TheLastLifeLostEndsTheRunWithTheHighscoreTheTextsAndAnAdThenRetryAndMenuLoad () {
		Play();
		NoGaps();
		Assert.True(Until(() => !GameObject.Find("Player"), 60));
		Do("wait 0.1");
		int roundedScore = Find<score>("GUI/score").roundedScore;
		Assert.True(roundedScore > 0);
		// The rounded score is saved and shown as the highscore, and the first game over shows one
		// ad, counted in the captured output.
		Assert.Equal(roundedScore, PlayerPrefs.GetFloat("highscore"));
		Assert.Equal("HIGHSCORE: " + roundedScore, Text("GUI/highscore"));
		Assert.NotNull(GameObject.Find("gameOverText"));
		Assert.NotNull(GameObject.Find("newHighscore"));
		Assert.Equal(1, Ads());
		musicmanager music = Find<musicmanager>("musicmanager");
		Assert.True(Until(() => music.audio1.volume == 0.5f && music.audio1.clip.name == "track_1", 3));

		Do("click retry", "wait 0.1");
		Assert.NotNull(GameObject.Find("Player"));
		Assert.Null(GameObject.Find("gameOverText"));
		Assert.True(Until(() => !GameObject.Find("Player"), 60));
		Do("wait 0.1");
		// A second game over straight after the first shows no new ad.
		Assert.Equal(1, Ads());
		Do("click menu", "wait 0.1");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void AnAdShowsOnTheFirstAndEveryThirdGameOver () {
		var ads = new System.Collections.Generic.List<int>();
		// The Run constructor sets gameOvers to 3, and from there ads follow calls 1, 4 and 7.
		for (int over = 1; over <= 7; over++) {
			AdControl.GameOver();
			if (Ads() > ads.Count) ads.Add(over);
		}
		Assert.Equal(new[] { 1, 4, 7 }, ads);
	}

	[Fact]
	public void EscapePausesContinueResumesAndMenuLeavesAtFullSpeed () {
		Play();
		NoGaps();
		Cheats.invulnerable = true;
		// Escape sets the time scale to 0, so a further second of waiting leaves the player's x
		// unchanged.
		Do("wait 1", "key escape", "wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("pauseMenu"));
		Assert.NotNull(GameObject.Find("pauseBack"));
		float x = Player.position.x;
		Do("wait 1");
		Assert.Equal(x, Player.position.x);
		Do("click CONTINUE", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("pauseMenu"));
		Assert.True(Player.position.x > x + 3);
		// Leaving through MENU also restores the time scale to 1.
		Do("key escape", "wait 0.1", "click MENU", "wait 0.1");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CheatKeysTurnCheatsOnCycleTheStartLevelAndProtectThePlayerButSaveNoHighscore () {
		Play();
		Do("wait 0.5", "key i", "wait 0.1");
		Assert.False(Cheats.invulnerable);
		Do("key c", "wait 0.1");
		Assert.True(Cheats.cheatsOn);
		// L steps the start level from 1 to 4, then wraps to 0.
		foreach (int level in new[] { 1, 2, 3, 4, 0 }) {
			Do("key l", "wait 0.1");
			Assert.Equal(level, Cheats.startLevel);
		}
		Do("key i", "wait 0.1");
		Assert.True(Cheats.invulnerable);
		// With invulnerability a hit leaves all 3 lives.
		Find<playercontrols>("Player").Hit();
		Assert.Equal(3, playercontrols.playerLives);

		// A fall still ends the run, and with cheats the score is not saved.
		Player.position = new Vector3(Player.position.x, -20, 0);
		Do("wait 0.1");
		Assert.Null(GameObject.Find("Player"));
		Assert.NotNull(GameObject.Find("gameOverText"));
		Assert.Equal(0, PlayerPrefs.GetFloat("highscore"));
	}
}
