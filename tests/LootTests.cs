using UnityEngine;
using Xunit;

public class LootTests : Run {
	[Fact]
	public void GoldBagTakenByThePlayerAddsItsPointsAndOneCoin () {
		Do("wait 1", "click play", "wait 0.1");
		score.multiplyer = 2;
		float before = score.scoreCounter;
		Transform bag = Spawn("goldbag", Player.position);
		Do("wait 0.05");
		Assert.False(bag.gameObject.active);
		Assert.Equal(1, PlayerPrefs.GetInt("money"));
		Assert.InRange(score.scoreCounter - before, 100, 101);
	}
}
