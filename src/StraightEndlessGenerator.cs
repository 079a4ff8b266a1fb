using UnityEngine;

public class StraightEndlessGenerator : MonoBehaviour
{
	/// <summary>
	/// The cinematic camera sits this far to the left of the bus.
	/// </summary>
	public static float trackWidth = 10f;
}
