/*
 * Gives a camera anchor its menu id and move speed; instances sort by id.
 */
using UnityEngine;

public class CameraMenuParametrs : MonoBehaviour, System.IComparable<CameraMenuParametrs>
{
	public float speed = 1;
	public int id;
	
	void Start()
	{

	}

	void Update()
	{

	}

	public int CompareTo(CameraMenuParametrs other)
	{
		return id.CompareTo(other.id);
	}
}
