/*
 * Follows the target along a straight track in FixedUpdate, with an intro that starts the scene
 * almost frozen and eases the view into place. Awake stores the configured height and lookAbove,
 * raises height and flips lookAbove, and sets timeScale to 0.01. The coroutine restores full time
 * after two frames and damps both values back to what was stored. Shake sets a decaying jitter
 * that FixedUpdate applies before it computes the follow position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StraightEndlessCamera : SingletonBehaviour<StraightEndlessCamera>
{
	public Rigidbody target;
	public float distance = 1f;
	public float height = 1f;
	public float lookAbove = 1f;
	public float speed = 4f;
	[Range(0,1)] public float cameraCentering = 0.9f;
	float shake_decay;
	float shake_intensity;	
	float cameraSpeed;
	Transform _transform;
	float bankMultiplier = 1;
	void Awake()
	{
		_transform = transform;
		_transform.position = Vector3.zero;
		startLookAbove = lookAbove;
		startHeight = height;
		// With lookAbove 1 and height 1 the intro starts at -1.5 and 1.75, looking below the
		// target from higher up, then settles back to 1 and 1.
		lookAbove = -lookAbove * 1.5f;
		height = height * 1.75f;
		startSpeed = speed;
		Time.timeScale = 0.01f;
		Screen.sleepTimeout = 0;
	}
	void Start()
	{
		transform.position = Vector3.forward * (target.position.z - distance) + Vector3.right * -2.5f; // without this couple line we see first the starting track as lookAbove = 0
		StartCoroutine(SmoothCameraStart_());
	}
	void OnDisable()
	{
		StopAllCoroutines();
	}
	
	float lookAboveVelocity, heightVelocity;	
	
	float startLookAbove, startHeight, startSpeed;
	IEnumerator SmoothCameraStart_()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		Time.timeScale = 1;
		speed = 3;
		bankMultiplier = 4;
		// Aiming at startLookAbove+0.01 and startHeight-0.01 lets SmoothDamp reach or pass the
		// stored value, so the clamps above trigger and the exact equality check can end the loop.
		while(lookAbove != startLookAbove || height != startHeight)
		{
			if(lookAbove >= startLookAbove)
				lookAbove = startLookAbove;
			else
				lookAbove = Mathf.SmoothDamp(lookAbove, startLookAbove + 0.01f, ref lookAboveVelocity, 0.4f);

			if(height <= startHeight)
				height = startHeight;
			else
				height = Mathf.SmoothDamp(height, startHeight - 0.01f, ref heightVelocity, 0.3f);
			yield return new WaitForFixedUpdate();
		}
		// bankMultiplier 4 and speed 3 hold only during the intro.
		bankMultiplier = 1;
		speed = startSpeed;
	}
	void FixedUpdate()
	{
		if(target == null)
		{
			Debug.LogError("There is no camera target");
			return;		
		}
		if(Time.deltaTime == 0)
		{
			Debug.Log("Time.deltaTime was 0, thanks Unity!");
			return;		
		}
		if(shake_intensity > 0){
			_transform.position = _transform.position + Random.insideUnitSphere * shake_intensity;
			_transform.rotation = new Quaternion(_transform.rotation.x + Random.Range(-shake_intensity,shake_intensity) * .2f, _transform.rotation.y + Random.Range(-shake_intensity,shake_intensity) * .2f, _transform.rotation.z + Random.Range(-shake_intensity,shake_intensity) * .2f, _transform.rotation.w + Random.Range(-shake_intensity,shake_intensity) * .2f);
			shake_intensity -= shake_decay;}	
		
		
		// y follows the target's height at 40% over the set height. z closes fixedDeltaTime*33 of
		// the gap to distance behind the target, about 0.66 at a 0.02 step. x damps toward the
		// target's x scaled by cameraCentering over 1/speed seconds, and cameraSpeed keeps the
		// resulting sideways velocity.
		_transform.position = Vector3.up * (height + target.position.y * 0.4f) + Vector3.forward * Mathf.Lerp(transform.position.z, target.position.z - distance, Time.fixedDeltaTime * 33) + Vector3.right * (Mathf.SmoothDamp(_transform.position.x, target.position.x * cameraCentering, ref cameraSpeed, 1 / speed));
		_transform.LookAt(Vector3.up * (target.position.y * 0.5f + lookAbove) + Vector3.forward * target.position.z + Vector3.right * _transform.position.x);
		Vector3 euls = _transform.rotation.eulerAngles;
		// Roll and yaw come from the sideways velocity, so the view banks while it swings and
		// levels when it stops.
		euls.z = cameraSpeed * .5f * bankMultiplier;
		euls.y = cameraSpeed * .75f * bankMultiplier;
		_transform.rotation = Quaternion.Euler(euls);
	}

	public void Shake()
	{
		// Intensity drops by 0.03 each fixed step, so 0.1 gives four jittered steps (0.1, 0.07,
		// 0.04, 0.01) before it falls below zero.
		shake_intensity = .1f;
		shake_decay = 0.03f;
	}
}
