/*
 * Holds a global instance that eases the menu camera toward one of several numbered anchor
 * transforms and handles the escape key. ChangeCamera picks the target anchor and its speed, and
 * QuickCamera also snaps there at once. Update moves toward the target each frame while mainMenuOn
 * is set. SetupForMainMenu and SetupForSummaryScreen send a hide event for every anchor id, then a
 * show event for the chosen one, and ADHandler listens to those events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CameraManager : MonoBehaviour {

	private static CameraManager _instance;
	public GameObject gamePlayControl;
	public GameObject allerts;
	public Transform currentCamera;
	public List<CameraMenuParametrs> cameras = new List<CameraMenuParametrs>();
	public float speed = 1;
	
	public bool mainMenuOn = false;
	public int summaryScreenId = 0;
	
	public GameObject moreGamesButton;
	
	public GameObject checkForMain;
	
	public static CameraManager instance
    {
        get
        {
            return _instance;
        }
    }
	
	void Awake()
	{
		_instance = this;
		// Sorting by id through CameraMenuParametrs.CompareTo lets cameras[id] find the anchor
		// with that id, as long as the ids run 0, 1, 2 with no gaps.
		cameras.Sort();
	}

	public void ChangeCamera(int id)
	{
		
		if(moreGamesButton!=null)
		if(id == 1)
		{
			moreGamesButton.SetActive(false);
		}
		
		if(moreGamesButton!=null)
		if(id == 0)
		{
			moreGamesButton.SetActive(true);
		}
		// id indexes the sorted list, and a value outside 0 to Count-1 throws
		// ArgumentOutOfRangeException.
		speed = cameras[id].speed;
		
		currentCamera = cameras[id].transform;
	}
	
	public void TurnOffOnGui(bool active)
	{
		
	}
	
	public void TurnOffOnHud(bool active)
	{
		
	}
	
		
	public void SetupForLevel()
	{
		TurnOffOnHud(true);
		TurnOffOnGui(true);
	}
	
	void MenuSetup()
	{
		TurnOffOnHud(false);
		TurnOffOnGui(false);
		mainMenuOn = true;
	}
	
	public void SetupForMainMenu()
	{
		MenuSetup();
		QuickCamera(0);
		// Hides for all ids go out before the show, so listeners end with only the requested
		// screen visible.
		cameras.ForEach(obj => EventDispatcherMainMenu.OnHide(obj.id));
		EventDispatcherMainMenu.OnShow(0);
	}
	
	public void QuickCamera(int i)
	{

			transform.position = cameras[i].transform.position;
			transform.rotation = cameras[i].transform.rotation;

			ChangeCamera(i);
	
		
	}
	
	public void SetupForSummaryScreen()
	{
		MenuSetup();
		QuickCamera(summaryScreenId);
		cameras.ForEach(obj => EventDispatcherMainMenu.OnHide(obj.id));
		EventDispatcherMainMenu.OnShow(summaryScreenId);
		// Cheers when the last score equals the first entry of the high-score table and boos
		// otherwise.
		if(PlayerPreferences.lastScore == PlayerPreferences.GetHiScores()[0]){
			BusBeatManager.instance.cheer.Play();
		}else{
			BusBeatManager.instance.boo.Play();
		}
		FadeIn.instance.DoFadeIn();
	}
	
	void Start()
	{
		
	
	}
	
	void Update()
	{

		if(mainMenuOn)
		{
			// Each frame closes a fraction speed*8*deltaTime of the remaining gap, about 13% at
			// speed 1 and 60 fps, so the motion slows near the target; rotation uses speed*1.5.
			transform.position = Vector3.Lerp(transform.position,currentCamera.position,speed*8*Time.deltaTime);
			transform.rotation = Quaternion.Slerp(transform.rotation,currentCamera.rotation,speed*3*0.5f*Time.deltaTime);

		}

		
			// Android back button is mapped on escape button.
			// If we are on the first menu screen when the back button is invoked, we will gracefully exit the application.
			// Else we will go to previous menu screen.
			
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				
				// An active checkForMain object quits whatever menu is current, and the return
				// skips the menu-based branch below.
				if(checkForMain.activeSelf)
				{
					
					Debug.LogWarning("ENSURED Q!!!");
					
					Application.Quit();
					
					return;
					
				}
				
				if(MainMenuManager.instance.currentId == 0)
				{
					Debug.LogWarning("Q!!!");
					
					Application.Quit();
				}
				else
				{
					
					Debug.LogWarning("B<!!!");
					
					MainMenuManager.instance.Back();
				}
				
			}
			
	}
}
