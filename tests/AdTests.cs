/*
 * Tests for ads, coins and the settings facade. Each test starts the menu scene through
 * Host.Start, then drives the CxApi.Ads calls, taps or frames. It then checks ad counters,
 * PlayerPreferences.coins, the RewardedAmount pref and button flags.
 */
using CoreX;
using UnityEngine;
using Xunit;

public class AdTests
{
	[Fact]
	public void AdsShowOnTheStartAndSummaryScreensAndTheGoldTextShowsTheCoins()
	{
		// The ad counter is compared against this baseline rather than against zero, so the test
		// holds whatever earlier tests left in it.
		int shown = CxApi.Ads.shown;
		Host.Start();
		Assert.Equal(shown + 1, CxApi.Ads.shown);
		// Only startup and the summary screen show an ad: screen 2 leaves the count at shown + 1.
		MainMenuManager.instance.ChangeMenu(2);
		Assert.Equal(shown + 1, CxApi.Ads.shown);
		MainMenuManager.instance.ChangeMenu(Scenes.summaryScreenId);
		Assert.Equal(shown + 2, CxApi.Ads.shown);
		// The gold text picks up the new coins after one frame and uses dot grouping, so 1250
		// becomes "1.250".
		PlayerPreferences.coins = 1250;
		Host.Frames(1);
		Assert.Equal("1.250", Host.Find<TextMesh>("GoldText").text);
	}

	/// <summary>
	/// 999 has no fourth digit, so it gets no dot; 1234567 splits from the right into 1, 234 and
	/// 567.
	/// </summary>
	[Theory]
	[InlineData(0, "0")]
	[InlineData(999, "999")]
	[InlineData(1000, "1.000")]
	[InlineData(1234567, "1.234.567")]
	public void DotStringPutsADotBeforeEachThirdDigitFromTheRight(int number, string text)
	{
		Assert.Equal(text, DotString.Convert(number));
	}

	[Fact]
	public void RewardedVideoAddsItsCoinsAndOpensScreenOneAndACreditIsMovedIntoTheCoinsOnce()
	{
		Host.Start();
		CxApi.Ads.FinishRewardedVideo(100);
		Assert.Equal(100, PlayerPreferences.coins);
		Assert.Equal(1, MainMenuManager.instance.currentId);

		// A credit is parked in the RewardedAmount pref first. The next frame adds it to the coins
		// (100 + 50 = 150) and zeroes the pref.
		CxApi.Ads.CreditCurrency(50);
		Assert.Equal(50, PlayerPrefs.GetInt("RewardedAmount"));
		Host.Frames(1);
		Assert.Equal(150, PlayerPreferences.coins);
		Assert.Equal(0, PlayerPrefs.GetInt("RewardedAmount"));
		// Polling stops once a total is moved.
		CxApi.Ads.CreditCurrency(20);
		Host.Frames(1);
		Assert.Equal(150, PlayerPreferences.coins);
		// The second credit of 20 stays in the pref because nothing moves it into the coins any
		// more.
		Assert.Equal(20, PlayerPrefs.GetInt("RewardedAmount"));
	}

	[Fact]
	public void EarnCoinsStaysOffUntilAnAdIsCachedAndACoinButtonPressCountsOnce()
	{
		Host.Start(false);
		// Host.Start sets showEarnCoins to true, so reading false here shows that startup cleared
		// it while no ad can be filled.
		Assert.False(ADHandler.showEarnCoins);
		CxApi.Ads.fill = true;
		CxApi.Ads.CacheAd();
		Assert.True(ADHandler.showEarnCoins);

		// ADHandler turned the button's collider off, so the pointer can't press it.
		EarnCoinsButton button = Host.Find<EarnCoinsButton>("CoinButton");
		Host.Tap("CoinButton");
		Assert.False(button._pressed);
		// The first press only hides the offer and leaves _pressed false. A second press after
		// that sets _pressed.
		button.OnTouch();
		Host.Frames(1);
		Assert.False(button._pressed);
		Assert.False(ADHandler.showEarnCoins);
		button.OnTouch();
		Host.Frames(1);
		Assert.True(button._pressed);
	}

	[Fact]
	public void MoreGamesAsksCoreXAndTheMenuMoreGamesPressesAreTakenOnce()
	{
		Host.Start();
		int calls = CxApi.Ads.moreGamesShown;
		Host.Tap("MoreGames");
		Assert.Equal(calls + 1, CxApi.Ads.moreGamesShown);
		// After a tap and its frame, both menu More Games buttons read _pressed as false again.
		Host.Tap("MoreGamesStart");
		Assert.False(Host.Find<MoreGameButton>("MoreGamesStart")._pressed);
		Host.Tap("MoreGamesSummary");
		Assert.False(Host.Find<MoreGameButton>("MoreGamesSummary")._pressed);
	}

	[Fact]
	public void SdkFacadeCachesShowsAndQuitsAndSettingsReadBackWithDefaults()
	{
		Host.Start();
		SimpleAPI.CacheAd();
		Assert.True(SimpleAPI.IsAdCached());
		SimpleAPI.ShowAd();
		Assert.False(SimpleAPI.IsAdCached());
		int calls = CxApi.Ads.moreGamesShown;
		SimpleAPI.ShowGetMoreGames();
		Assert.Equal(calls + 1, CxApi.Ads.moreGamesShown);
		Assert.Equal(1, SimpleAPI.GetBootCount());
		Assert.Equal("def", SimpleAPI.GetConfig("unset", "def"));
		SimpleAPI.QuitGame();
		Assert.True(Application.quitRequested);

		// GetConfigInt falls back to the default in three cases: the key is unset, the text is not
		// a number, or the number exceeds the int range of 2147483647, as "99999999999" does.
		Assert.Equal(7, SfLibUserData.GetConfigInt("unset", 7));
		SfLibUserData.SetConfig("laps", "12");
		Assert.Equal(12, SfLibUserData.GetConfigInt("laps", 7));
		SfLibUserData.SetConfig("laps", "twelve");
		Assert.Equal(7, SfLibUserData.GetConfigInt("laps", 7));
		SfLibUserData.SetConfig("laps", "99999999999");
		Assert.Equal(7, SfLibUserData.GetConfigInt("laps", 7));
	}
}
