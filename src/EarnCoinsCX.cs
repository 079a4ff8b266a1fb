/*
 * Adds the coins from each ad reward callback and switches the main menu to menu 1, unsubscribing
 * on destroy.
 */
using UnityEngine;
using CoreX;

public class EarnCoinsCX : MonoBehaviour {
	
	void Awake () {
		CxApi.Ads.OnReward += onReward;
	}

	void OnDestroy () {
		CxApi.Ads.OnReward -= onReward;
	}
	
	public void onReward(int coins) {
		SfpAPI.AddCoins(coins);
		MainMenuManager.instance.ChangeMenu(1);
	}
}
