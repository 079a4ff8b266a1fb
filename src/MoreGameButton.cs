/*
 * A touch sets _pressed, which ADHandler reads and resets each frame.
 */
using UnityEngine;

public class MoreGameButton : MenuButton
{

	public bool _pressed;

	void Start()
	{
		
	}
	
	void Update()
	{

	}

  	public override void OnTouch()
	{
		_pressed=true;
	}
}
