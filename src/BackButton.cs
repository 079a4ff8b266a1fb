/*
 * Going back resets every showroom car and the item prices before MainMenuManager moves back one
 * screen.
 */
using UnityEngine;

public class BackButton : MenuButton
{
	void Start()
	{
		
	}
	
	void Update()
	{

	}

  	public override void OnTouch()
	{
		CarInMainMenu.instance.ResetAllCars();
		CarInMainMenu.instance.Reset();
		ItemSelector.ResetPrice();
		MainMenuManager.instance.Back();

	}
}
