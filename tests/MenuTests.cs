using UnityEngine;
using Xunit;

public class MenuTests : Run {
	[Fact]
	public void StartUpLoadsTheMenuWithTheAdsSetUpInTheFreeVersion () {
		Assert.Equal("loader", Application.loadedLevelName);
		Do("wait 0.1");
		Assert.Equal("menu", Application.loadedLevelName);
		// Carriage returns are removed so the check holds whatever line ending the writer uses.
		Assert.StartsWith("scene loader\nscene menu\n", output.ToString().Replace("\r", ""));
		Assert.False(Version.fullVersion);
		Assert.True(AdBuddizBinding.cached);
		Assert.True(Find<musicmanager>("musicmanager").audio1.isPlaying);
	}

	[Fact]
	public void PagesOpenAndBackOrEscapeReturnsAndEscapeOnTheMainPageQuits () {
		Do("wait 1");
		// Each page replaces the main menu; the shop is left with escape and the others with back,
		// so both ways are covered.
		foreach (string page in new[] { "options", "shop", "training" }) {
			Do("click " + page, "wait 0.1");
			Assert.NotNull(GameObject.Find(page + "Menu"));
			Assert.Null(GameObject.Find("mainMenu"));
			Do(page == "shop" ? "key escape" : "click back", "wait 0.1");
			Assert.NotNull(GameObject.Find("mainMenu"));
			Assert.Null(GameObject.Find(page + "Menu"));
		}
		// Quitting is checked only after the loop, so the earlier escape in the shop shows that
		// escape on a page returns instead of quitting.
		Assert.False(Engine.quit);
		Do("key escape", "wait 0.1");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void OptionsCycleGuiSizeAndDifficultyToggleTheMusicAndResetTheHighscore () {
		PlayerPrefs.SetFloat("highscore", 120);
		Do("wait 1", "click options", "wait 0.1");
		UILabel high = Find<menu>("menu").highScoreObj.GetComponent<UILabel>();
		Assert.Equal("HIGHSCORE: 120", high.text);
		// GUI size steps 2, 3, 1, 2, a cycle of three values.
		foreach (string size in new[] { "2", "3", "1", "2" }) {
			Do("click guiControl", "wait 0.1");
			Assert.Equal("GUI SIZE: " + size, Text("guiControl"));
		}
		foreach (string mode in new[] { "NORMAL", "HARD", "EASY" }) {
			Do("click difficultyMode", "wait 0.1");
			Assert.Equal(mode, Text("difficultyMode"));
		}
		musicmanager music = Find<musicmanager>("musicmanager");
		// The music button toggles the first source between volume 0 and 0.5.
		Do("click musicControl", "wait 0.1");
		Assert.Equal(0, music.audio1.volume);
		Do("click musicControl", "wait 0.1");
		Assert.Equal(0.5f, music.audio1.volume);
		Do("click resetScore", "wait 0.1");
		Assert.Equal("HIGHSCORE: 0", high.text);

		// The game keeps the second set of arrows.
		Do("click back", "wait 0.1", "click play", "wait 0.5");
		// The last GUI size chosen above was 2, the same number as the set that remains.
		Assert.NotNull(GameObject.Find("arrows_2"));
		Assert.Null(GameObject.Find("arrows_1"));
		Assert.Null(GameObject.Find("arrows_3"));
	}

	[Fact]
	public void ShopDescribesTheItemAndBuyingInTheFreeVersionSpendsAndBuysNothing () {
		// Money and an owned ring are saved before the shop opens, so it shows 500 and the ring as
		// bought.
		PlayerPrefs.SetInt("money", 500);
		PlayerPrefs.SetInt("shopRing", 1);
		Do("wait 1", "click shop", "wait 0.1");
		Assert.Equal("500", Text("money"));
		Assert.Equal("", Text("buyButton"));
		Do("click buttonWand", "wait 0.1");
		Assert.Contains("BORRY'S WAND", Text("description"));
		Assert.Equal("[FF7F00]BUY", Text("buyButton"));
		// In the free version buying changes nothing: the wand is not owned, money stays 500 and
		// its saved flag stays 0.
		Do("click buyButton", "wait 0.1");
		Assert.False(Shop.itemWand);
		Assert.Equal(500, PlayerPrefs.GetInt("money"));
		Assert.Equal(0, PlayerPrefs.GetInt("shopItemWand"));
		Assert.Equal("ONLY IN THE FULL VERSION", Text("fullVersion"));
		Do("click buttonRing", "wait 0.1");
		Assert.Contains("RING OF MASTER LYNIAT", Text("description"));
		Assert.Equal("[333333]BOUGHT", Text("buyButton"));
	}

	[Fact]
	public void PlayStartsAtLevelZeroAndTheFourthTrainingLevelStartsArmedOnLava () {
		// Set to 3 first, so the check below shows that a normal start resets it to 0.
		GlobalTextures.globalTexturesNum = 3;
		Play();
		Do("wait 0.5");
		Assert.Equal("game", Application.loadedLevelName);
		Assert.Equal(0, GlobalTextures.globalTexturesNum);
		Assert.Equal(0, Find<Weapon>("Player/PlayerWeapon").weaponNum);
		Assert.Null(GameObject.Find("Player/PlayerWeapon/texture"));

		// Starting the host over, as the Run constructor does, lets the training page be reached
		// from a new menu.
		host.Start(1);
		Do("wait 1", "click training", "wait 0.1", "click level_3", "wait 0.5");
		Assert.Equal("game", Application.loadedLevelName);
		Assert.Equal(2, GlobalTextures.globalTexturesNum);
		Assert.Equal(1, Find<Weapon>("Player/PlayerWeapon").weaponNum);
		Assert.NotNull(GameObject.Find("Player/PlayerWeapon/texture"));
		Assert.Equal("background_1", GameObject.Find("BackgroundManager").renderer.material.mainTexture.name);
		Assert.True(GameObject.Find("lava").active);
	}

	[Fact]
	public void CreditsCountDownShowTheLinesWithTheMusicMutedAndReturnToTheMenu () {
		Do("wait 1", "click credits", "wait 0.1");
		Assert.Equal("credits", Application.loadedLevelName);
		musicmanager music = Find<musicmanager>("musicmanager");
		Assert.Equal(0, music.audio1.volume);
		// Until runs up to seconds times 60 frames, so each count must appear within a second of
		// the last.
		foreach (string count in new[] { "3", "2", "1", "" }) Assert.True(Until(() => Text("countdown") == count, 1));
		Assert.True(Until(() => Find<AudioSource>("music").isPlaying, 0.1f));
		Assert.True(Until(() => Text("creditsText").StartsWith("GAMEDESIGN"), 2.5f));
		Assert.True(Until(() => Text("creditsText").StartsWith("GRAPHICS"), 5.5f));
		Do("key escape", "wait 0.1");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(0.5f, music.audio1.volume);
		Assert.Equal("track_1", music.audio1.clip.name);

		// Left alone, the credits stay past 49.5 s and return to the menu within one more second.
		Do("click credits", "wait 49.5");
		Assert.Equal("credits", Application.loadedLevelName);
		Do("wait 1");
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
