using UnityEngine;

/// <summary>
/// What the race scene sets for the other scripts; playerHP is -1 when the player's bus is wrecked.
/// </summary>
public class GameManager : SingletonBehaviour<GameManager>
{
	public float speed;
	public int playerHP;
	public Component coinTruckBehaviour;
	public Transform playerTransform;
}
