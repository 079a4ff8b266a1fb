using UnityEngine;

public class CarInMainMenu : MonoBehaviour
{
	public static CarInMainMenu instance;
	public CarAddons[] cars;
	public CarAddonsEnemy enemy;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Puts every car's saved parts back in place of the previewed ones.
	/// </summary>
	public void ResetAllCars()
	{
		foreach(CarAddons car in cars)
			car.ResetAddons();
	}

	public void Reset()
	{
		enemy.ResetAddons();
	}
}
