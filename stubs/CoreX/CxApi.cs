// Stand-in for the CoreX ad SDK: no network. Ads are cached, shown and counted in memory, and two
// calls of its own play the ad network for the example and the tests: FinishRewardedVideo and
// CreditCurrency.
using System;
using UnityEngine;

namespace CoreX
{
	public static class CxApi
	{
		static int boots;

		// Runs once, at the program's start.
		static CxApi() { boots++; }

		public static int GetBootCount() { return boots; }

		public static void QuitApp() { Application.Quit(); }

		public static class Ads
		{
			static bool cached;
			static int balance;
			/// <summary>Stand-in only: whether the network has an ad to give, and how many ads and more-games pages were shown.</summary>
			public static bool fill = true;
			public static int shown, moreGamesShown;

			public static event Action OnCache;
			public static event Action OnCacheFailed;
			public static event Action<int> OnReward;
			public static event Action<int, int, string> OnRewardVC;

			public static void CacheAd()
			{
				cached = fill;
				if(fill && OnCache != null) OnCache();
				if(!fill && OnCacheFailed != null) OnCacheFailed();
			}

			public static bool HasAd() { return cached; }

			public static void ShowAd()
			{
				shown++;
				cached = false;
				Debug.Log("CoreX: ad shown (" + shown + ")");
			}

			public static void ShowGetMoreGames()
			{
				moreGamesShown++;
				Debug.Log("CoreX: more games shown (" + moreGamesShown + ")");
			}

			/// <summary>Stand-in only: a rewarded video worth coins was watched to the end.</summary>
			public static void FinishRewardedVideo(int coins)
			{
				if(OnReward != null) OnReward(coins);
			}

			/// <summary>Stand-in only: the network credits amount to its currency balance.</summary>
			public static void CreditCurrency(int amount)
			{
				int old = balance;
				balance += amount;
				if(OnRewardVC != null) OnRewardVC(old, balance, "CoreX");
			}
		}
	}
}
