/*
 * Places a side camera beside the target at track width, with a set height and distance, when
 * enabled. While time runs at any scale other than 1, it keeps facing the track centre and drifts
 * along z with the game speed.
 */
using UnityEngine;

public class CinemticCamera : MonoBehaviour {
	public Rigidbody cameraTarget;
	public float height, distance;
	public int direction = -1; // -1 = left, +1 = right
	public float speedMultipler = 0.2f;
	Vector3 position;
	void OnEnable()
	{
		position = transform.position;
		// A direction above 0 puts the camera trackWidth to the right of the target, and any other
		// value puts it to the left.
		position.x = cameraTarget.position.x + (direction  > 0? StraightEndlessGenerator.trackWidth :  -StraightEndlessGenerator.trackWidth);
		// Subtracting the target's x aims at the point level with the target on x = 0.
		transform.LookAt(cameraTarget.position - cameraTarget.position.x * Vector3.right);
		position.y = height;
		position.z = cameraTarget.position.z + distance;
		transform.position = position;
		FixedUpdate();

	}
	void FixedUpdate() {
		// Runs only when the time scale is not 1, so at normal speed the camera stays where it is.
		if(Time.timeScale == 1)
			return;
		position =transform.position;
		transform.LookAt(cameraTarget.position - cameraTarget.position.x * Vector3.right);
		// Moves ten times faster when playerHP is -1.
		position.z += GameManager.instance.speed * speedMultipler * Time.fixedDeltaTime * (GameManager.instance.playerHP == -1? 10 : 1);
		transform.position = position;
		 
	}
}
