using UnityEngine;

/// <summary>
/// A press on the button calls OnTouch. Like MoreGamesButton it needs an enabled collider, so a
/// button whose collider is off can't be pressed.
/// </summary>
public abstract class MenuButton : MonoBehaviour
{
	public abstract void OnTouch();

	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0))
		{
			OnTouch();
		}
	}
}
