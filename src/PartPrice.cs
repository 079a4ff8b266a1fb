using UnityEngine;

public class PartPrice : MonoBehaviour
{
	/// <summary>
	/// Coins; 2500 shows in the garage as "2.500".
	/// </summary>
	public int price;
}
