/*
 * Steps through a two-page tutorial: the first tap swaps page one for page two; the next restores
 * page one, resets the showroom cars and prices and goes back a menu.
 */
using UnityEngine;

public class BackButtonTutorial : MenuButton
{
	[SerializeField]
	private int tapped;
	public GameObject tutorial1;
	public GameObject tutorial2;
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
  	public override void OnTouch()
	{
		// The count is serialized, so a starting value set in the Inspector changes which tap goes
		// back; it is zeroed after leaving.
		tapped++;
		
		if(tapped==1)
		{
			tutorial1.SetActive(false);
			tutorial2.SetActive(true);
		}else{
			tutorial2.SetActive(false);
			tutorial1.SetActive(true);
			CarInMainMenu.instance.ResetAllCars();
			CarInMainMenu.instance.Reset();
			ItemSelector.ResetPrice();
			MainMenuManager.instance.Back();
			tapped=0;
		}
	}
}
