/*
 * Watches menu-camera show and hide events and per-frame button flags to drive ad calls and keep
 * the on-screen gold total current. Awake reads the ids of the start and summary cameras from
 * their CameraMenuParametrs components, caches the button components and subscribes to
 * EventDispatcherMainMenu; OnDestroy removes the same handlers. When the start or summary camera
 * is shown, onShow calls CxApi.Ads.ShowAd. Once Start has set _firstStart, onShow also records the
 * id and schedules ShowAd half a second later. Update polls the _pressed flags that the button
 * scripts set in OnTouch and clears each one, so a tap is handled once.
 */
using UnityEngine;
using CoreX;

public class ADHandler : MonoBehaviour
{
	public GameObject _moreCoinsButton;
	public GameObject _moreGamesButtonStart;
	public GameObject _moreGamesButtonSummary;
	public Camera _guiCameraStart;
	public Camera _guiCameraSummary;
	public TextMesh _goldText;
	private bool _isInMainMenu=false;
	private bool _isInSummaryScreen=false;
	private MoreGameButton _mgStartButton;
	private MoreGameButton _mgSummaryButton;
	private EarnCoinsButton _ecButton;
	
	RaycastHit hit ;
	/// <summary>
	/// Both camera ids stay 0 when their camera is not assigned, so an event for id 0 then matches
	/// that branch in onShow and onHide.
	/// </summary>
	private int _summaryCamID;
	private int _startCamID;
	private int _idShow, _idHide;
	/// <summary>
	/// Shared with CacheAndShowAd, which sets it false in Awake and true once an ad is cached;
	/// Update reacts to the earn-coins button only while it is true and clears it after one press.
	/// </summary>
	public static bool showEarnCoins = true;
	bool _firstStart;
	
	void Awake()
	{
		_firstStart=false;
		// onShow overwrites this before it schedules ShowAd, which reads it.
		_curId=-1;
		EventDispatcherMainMenu.Show+=onShow;
		EventDispatcherMainMenu.Hide+=onHide;
		
		
		if(_guiCameraStart!=null)
		{
			// The camera must carry a CameraMenuParametrs component, or reading its id throws;
			// that id is the value EventDispatcherMainMenu passes to onShow and onHide.
			_startCamID=_guiCameraStart.GetComponent<CameraMenuParametrs>().id;
			Debug.Log("---SPARROW--- START CAMERA ID: "+_startCamID);
		}
		
		if(_guiCameraSummary!=null)
		{
			_summaryCamID=_guiCameraSummary.GetComponent<CameraMenuParametrs>().id;		
			Debug.Log("---SPARROW--- SUMMARY CAMERA ID: "+_summaryCamID);
		}
		
		if (GameObject.Find("SfAd Coin Reward")!=null)
		{
		}

		if (GameObject.Find("SfAd Game Over")!=null)
		{
		}

		if (GameObject.Find("SfAd Main Menu")!=null)
		{
		}
		
		
		
		if(_moreCoinsButton!=null)
		{
			_ecButton=_moreCoinsButton.GetComponent<EarnCoinsButton>();
		}
		
		if(_moreGamesButtonStart!=null)
		{
			_mgStartButton=_moreGamesButtonStart.GetComponent<MoreGameButton>();
		}
		
		if(_moreGamesButtonSummary!=null)
		{
			_mgSummaryButton=_moreGamesButtonSummary.GetComponent<MoreGameButton>();
		}
		
		
		
		// Switches off the coin reward button's renderer and collider at startup; the
		// summary-camera branches of onShow and onHide do the same again.
		ShowHideCoinReward(false);
	}
	
	void OnDestroy()
	{
		EventDispatcherMainMenu.Show-=onShow;
		EventDispatcherMainMenu.Hide-=onHide;
	}
	
	void onShow(int id)
	{
		Debug.Log("---SPARROW--- OnSHOW Started: "+id);
		
		if(id==_startCamID)
		{
			CxApi.Ads.ShowAd();
			Debug.Log("---SPARROW--- id == startCamID");
		}
		
		if(id==_summaryCamID)
		{
				Debug.Log("---SPARROW--- id == summaryCamID");
			
			ShowHideCoinReward(false);
			CxApi.Ads.ShowAd();
			
			
		}
		
		
		if(id==_summaryCamID || id==_startCamID)
		{
			if(_firstStart)
			{
				Debug.Log("---SPARROW--- FIRSTSTART: "+_firstStart);
				_curId=id;
				// Invoke finds ShowAd by name, so renaming the method stops the delayed call
				// without any error; _curId is set first because ShowAd reads it, and another
				// onShow within the half second replaces it.
				Invoke("ShowAd",0.5f);
			}
			
		}
		
	}
	
	void onHide(int id)
	{
		Debug.Log("---SPARROW--- OnHIDE Started: "+id);
		
		if(id==_startCamID)
		{
			Debug.Log("---SPARROW--- id == startCamID");
		}
		
		if(id==_summaryCamID)
		{
			Debug.Log("---SPARROW--- id == summaryCamID");
			ShowHideCoinReward(false);
		}
	}
	
	int _curId;
	void ShowAd()
	{

		if(_curId==_startCamID)
		{
		}
		
		if(_curId==_summaryCamID)
		{

				Debug.Log("---SPARROW--- Show Ad Summary Screen!");
		}
	}
	
	void Start()
	{
		Debug.Log("---SPARROW--- @START ADHANDLER EVENTDISPATCHERMAINMENU.SUMMARY: "+EventDispatcherMainMenu.summary);
		if (EventDispatcherMainMenu.summary==0)
		{
			_firstStart=true;
		}else{
			_firstStart=true;
		}
		
	
	
	}
	
	void Update()
	{
		
		
		// EarnCoinsButton.OnTouch sets _pressed. Resetting it and clearing showEarnCoins here
		// means one tap is acted on once, and later taps are ignored until CacheAndShowAd reports
		// another cached ad.
		if(showEarnCoins && _ecButton!=null &&  _ecButton._pressed)
		{
		
			Debug.Log("---SPARROW--- More Coins Show Ad");
			_ecButton._pressed=false;
			
			showEarnCoins=false;
			ShowHideCoinReward(false);
		}
		
		
		if(_mgStartButton!=null &&  _mgStartButton._pressed)
		{
			_mgStartButton._pressed=false;
			
			Debug.Log("---SPARROW--- More Games SHow Ad START");
		}
		
		if(_mgSummaryButton!=null &&  _mgSummaryButton._pressed)
		{
			_mgSummaryButton._pressed=false;
			
			Debug.Log("---SPARROW--- More Games SHow Ad SUMMARY");
		}
		
		// Rewrites the gold label every frame from PlayerPreferences.coins, formatted through
		// DotString.Convert.
		if(_goldText!=null)
		_goldText.text=DotString.Convert(PlayerPreferences.coins);
	}
	
	/// <summary>
	/// Takes the first Renderer on the button or its children and turns it off together with the
	/// BoxCollider, so the button can neither be seen nor tapped; returns early when no button is
	/// assigned.
	/// </summary>
	void ShowHideCoinReward(bool hide)
	{

		if(_moreCoinsButton==null)
			return;
		
		_moreCoinsButton.GetComponentInChildren<Renderer>().enabled=false;
		_moreCoinsButton.GetComponent<BoxCollider>().enabled=false;
		
	}
	
	
}
