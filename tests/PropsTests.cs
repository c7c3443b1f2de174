/*
 * Tests the moving props and the music manager by stepping frames directly. The first test waits
 * for a trap segment, then over 420 frames checks every moving part against its range and collects
 * the values it took; the second starts the music coroutines one after another and checks each
 * source's clip, playing state and volume.
 */
using System;
using UnityEngine;
using Xunit;

public class PropsTests : Run {
	[Fact]
	public void MovingPartsKeepToTheirRangesTorchesFlickerAndCoinsSpin () {
		Play();
		NoGaps();
		Cheats.invulnerable = true;
		Transform flame = Spawn("torch", new Vector3(60, 0, 0)).Find("flame");
		Transform coin = Spawn("coin", new Vector3(60, 1, 1.5f));
		Assert.True(Until(() => GameObject.Find("trapSegment"), 30));
		Transform segment = GameObject.Find("trapSegment").transform;
		Transform moving = segment.Find("MovingPlatform"), crack = segment.Find("MovingCrack"), spikes = segment.Find("MovingSpikes");
		// The platform must stay from 3 to 6 right of the segment's origin and the crack from 1 to
		// 4 above it.
		float x = segment.position.x + 3, y = segment.position.y + 1;
		float low = y, high = y;
		var ends = new System.Collections.Generic.List<float>();
		var scales = new System.Collections.Generic.HashSet<float>();
		var turns = new System.Collections.Generic.HashSet<float>();
		for (int frame = 0; frame < 420; frame++) {
			Engine.Step();
			Assert.InRange(moving.position.x, x, x + 3);
			// An end is recorded only when the platform sits exactly on it and it differs from the
			// last one, so resting there several frames counts once.
			if ((moving.position.x == x || moving.position.x == x + 3) && (ends.Count == 0 || ends[ends.Count - 1] != moving.position.x)) ends.Add(moving.position.x);
			low = Math.Min(low, crack.position.y);
			high = Math.Max(high, crack.position.y);
			// Spikes are only ever at one of two heights, rounded to three places, so they jump
			// between them.
			Assert.Contains(Math.Round(spikes.localPosition.y, 3), new[] { -2.8, -2.2 });
			Assert.InRange(flame.localScale.x, 0.04f, 0.06f);
			Assert.Equal(flame.localScale.x, flame.localScale.z);
			scales.Add(flame.localScale.x);
			turns.Add(coin.rotation.eulerAngles.y);
		}
		// It turns at both ends.
		Assert.Equal(new[] { x + 3, x, x + 3 }, ends);
		Assert.Equal(y, low);
		Assert.Equal(y + 3, high);
		Assert.True(scales.Count > 3);
		// More than 100 distinct coin angles show the coin turning throughout.
		Assert.True(turns.Count > 100);
	}

	[Fact]
	public void MusicCrossFadesBetweenItsTwoSourcesAndResetsToTheFirstTrack () {
		Do("wait 1");
		musicmanager music = Find<musicmanager>("musicmanager");
		AudioSource one = music.audio1, two = music.audio2;
		// Each wait must cover a full cross-fade: the new clip plays on the other source and the
		// old one stops at volume 0.
		music.StartCoroutine(music.ChangeTrack_2());
		Do("wait 1.1");
		Assert.Equal("track_2", two.clip.name);
		Assert.True(two.isPlaying);
		Assert.False(one.isPlaying);
		Assert.Equal(0, one.volume);
		Assert.InRange(two.volume, 0.45f, 0.5f);
		music.StartCoroutine(music.ChangeTrack_3());
		Do("wait 1.8");
		Assert.Equal("track_3", one.clip.name);
		Assert.Equal(0.85f, one.volume);
		Assert.False(two.isPlaying);
		Assert.Equal(0, two.volume);
		music.StartCoroutine(music.ChangeTrack_4());
		Do("wait 1.1");
		Assert.Equal("track_4", two.clip.name);
		Assert.False(one.isPlaying);
		Assert.InRange(two.volume, 0.45f, 0.7f);
		music.StartCoroutine(music.ResetTrack());
		Do("wait 2.2");
		Assert.Equal("track_1", one.clip.name);
		Assert.True(one.isPlaying);
		Assert.False(two.isPlaying);
		Assert.Equal(0.5f, one.volume);

		// Mute reaches 0 within a tenth of a second, while DeMute with ResetTrack_1 restores 0.5
		// with no frame run.
		music.Mute();
		Do("wait 0.1");
		Assert.Equal(0, one.volume);
		music.DeMute();
		music.ResetTrack_1();
		Assert.Equal(0.5f, one.volume);
	}
}
