/*
 * Checks that the loading scene starts every ad network within its first 5.9 seconds, then loads
 * scene 1 with a MainMenu object just after six seconds.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LoadingTests {
	[Fact]
	public void StartsTheAdNetworksThenOpensTheMenuAfterSixSeconds() {
		Game.Reset();
		Engine.LoadScene(0);

		Game.Run(5.9f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Advertisement.IsReady());
		Assert.True(HZVideoAd.isAvailable("default"));
		Assert.True(HZIncentivizedAd.isAvailable("default"));

		Game.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Game.Object("MainMenu"));
	}
}
