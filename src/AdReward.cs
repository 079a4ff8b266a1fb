/*
 * Collects rewarded-ad payouts in the PlayerPrefs key RewardedAmount and, while _canUpdate is set,
 * moves them into PlayerPreferences.coins.
 */
using UnityEngine;
using CoreX;

public class AdReward : MonoBehaviour
{
	public bool _canUpdate;
	void Awake()
	{
 		CxApi.Ads.OnRewardVC+=onRewardVC;
	}
	
	void Update()
	{
		if(_canUpdate)
			RewardCheck();
	}
	
	void onRewardVC(int oldAmount,int newAmount,string source)
	{
		Debug.Log("---SPARROW--- Rewarded Amount!");
		
		int rewardAmount=PlayerPrefs.GetInt("RewardedAmount",0);
		// Adds only the difference. With oldAmount 40 and newAmount 55, 15 is added to the stored
		// total, which keeps building up while RewardCheck is not running.
		rewardAmount+=newAmount-oldAmount;
		PlayerPrefs.SetInt("RewardedAmount",rewardAmount);
	}
	
	void RewardCheck()
	{
		int rewardAmount=PlayerPrefs.GetInt("RewardedAmount");
		if(rewardAmount>0)
		{
			// Checking stops after one payout until _canUpdate is set again.
			_canUpdate=false;
			PlayerPreferences.coins+=rewardAmount;
			PlayerPrefs.SetInt("RewardedAmount",0);
			ShowPopUp(rewardAmount);
		}
	}
	
	void ShowPopUp(int rewardedAmount)
	{
	}
	
	void onConfirm()
	{
		if(Application.loadedLevelName=="menju")
		{
			MainMenuManager.instance.ChangeMenu(0);
		}
	}
	
	void OnDestroy()
	{
		CxApi.Ads.OnRewardVC-=onRewardVC;
	}
}
