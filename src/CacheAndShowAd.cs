/*
 * Asks CxApi to cache an ad on Awake and keeps the earn-coins button in ADHandler blocked until
 * the cache succeeds.
 */
using UnityEngine;
using CoreX;

public class CacheAndShowAd : MonoBehaviour
{

	
	void Awake()
	{	
		ADHandler.showEarnCoins=false;
		CxApi.Ads.OnCache+=onCache;
		CxApi.Ads.OnCacheFailed+=onCacheFailed;
		CxApi.Ads.CacheAd();
	}
	

	
	
	void OnDestroy()
	{
		CxApi.Ads.OnCache-=onCache;
		CxApi.Ads.OnCacheFailed-=onCacheFailed;
	}
	
	/// <summary>
	/// Static, so the cached state outlives this component.
	/// </summary>
	static bool _haveCacheAd=false;
	void onCache()
	{
		Debug.Log("---SPARROW--- Cache the ad for reward!");
		_haveCacheAd=true;
		ADHandler.showEarnCoins=true;
	}
	
	void onCacheFailed()
	{
		_haveCacheAd=false;
	}

}
