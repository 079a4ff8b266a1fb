/*
 * Clicking the left mouse button over this object's collider opens the ad service's more-games
 * screen.
 */
using UnityEngine;
using CoreX;

public class MoreGamesButton : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}

	void OnMouseOver() {
		if( Input.GetMouseButtonDown( 0 ) )
		{			
			CxApi.Ads.ShowGetMoreGames();
		}
	}
}
