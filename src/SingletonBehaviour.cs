using UnityEngine;

/// <summary>
/// Gives the live T of the scene. Subclasses keep private Awakes of their own, so the instance is
/// looked up rather than set; a destroyed one compares equal to null and is looked up again.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T instance
	{
		get
		{
			if(_instance == null)
				_instance = (T)FindObjectOfType(typeof(T));
			return _instance;
		}
	}
}
