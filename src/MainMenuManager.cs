using System.Collections.Generic;
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
	public static MainMenuManager instance;
	public int currentId = 0;
	private Stack<int> previous = new Stack<int>();

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Opens on screen 0, or on the summary screen when the menu is entered after a race.
	/// </summary>
	void Start()
	{
		if(EventDispatcherMainMenu.summary != 0)
		{
			currentId = CameraManager.instance.summaryScreenId;
			CameraManager.instance.SetupForSummaryScreen();
		}else{
			currentId = 0;
			CameraManager.instance.SetupForMainMenu();
		}
	}

	public void ChangeMenu(int id)
	{
		EventDispatcherMainMenu.OnHide(currentId);
		previous.Push(currentId);
		Show(id);
	}

	/// <summary>
	/// Goes to the screen before without remembering the current one; nothing when there is none.
	/// </summary>
	public void Back()
	{
		if(previous.Count == 0)
			return;
		EventDispatcherMainMenu.OnHide(currentId);
		Show(previous.Pop());
	}

	void Show(int id)
	{
		currentId = id;
		CameraManager.instance.ChangeCamera(id);
		EventDispatcherMainMenu.OnShow(id);
	}
}
