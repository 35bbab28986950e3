/*
 * Drives the ad wrapper through a running scene: each test starts the game with the GameTest
 * helpers, advances game time with run commands and checks the text collected in output, so it
 * depends on the exact log lines the ad code writes.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest {
	[Fact]
	public void adsStartFetchLaterAndAdMobLoadsAgain() {
		start();
		Assert.Contains("Flurry session started", output.ToString());
		Assert.False(AdsGol.instance.isHZAvailable());
		run("wait 1.5");
		// Heyzap reports nothing at start and becomes available within 1.5 s of game time.
		Assert.True(AdsGol.instance.isHZAvailable());

		AdsGol.instance.showAdMobInterstitial();
		AdsGol.instance.showAdMobInterstitial();
		Assert.Equal(2, Regex.Matches(output.ToString(), "AdMob interstitial shown: admob-interstitial-google").Count);
		Assert.Equal(3, Regex.Matches(output.ToString(), "Ad loaded").Count);
		AdsGol.instance.logEvent("level_won");
		Assert.Contains("Flurry event: level_won", output.ToString());
	}

	[Fact]
	public void amazonBuildTakesTheAmazonIds() {
		Commands.start("TestScene");
		AdsGol.instance.isAmazon = true;
		run("wait 0.1");
		AdsGol.instance.showAdMobInterstitial();
		Assert.Contains("AdMob interstitial shown: admob-interstitial-amazon", output.ToString());
	}

	[Fact]
	public void testScreenButtonsMakeTheirAdCalls() {
		start("TestScene");
		// The four taps are 160 screen pixels apart, which the stub camera, at 100 pixels a unit,
		// turns into 1.6 world units between buttons.
		run("wait 2", "tap 360 832");
		Assert.Contains("AdMob interstitial shown", output.ToString());
		run("tap 360 672");
		Assert.Contains("AdColony video shown: adcolony-zone-google", output.ToString());
		run("tap 360 512");
		Assert.Contains("LeadBolt ad shown", output.ToString());
		run("tap 360 352");
		Assert.Contains("Heyzap interstitial shown", output.ToString());
	}
}
