/*
 * Tests for the race scene. They check that the single BusBeatManager survives loading with its
 * beats reset and that the rival's beat volume follows the distance to the coin truck. They also
 * check how the follow and cinematic cameras move with time scale, speed and wreck state.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
	[Fact]
	public void OneBusBeatManagerLivesAcrossLoadsWithMutedLoopingBeatsAndTheRivalBeatGrowsNearTheCoinTruck()
	{
		Host.Start();
		BusBeatManager kept = BusBeatManager.instance;
		// These values are spoiled on purpose: after the load the kept manager must have reset
		// them to silent and looping.
		kept.busBeats[0].volume = 1;
		kept.busBeats[0].loop = false;
		MainMenuManager.instance.ChangeMenu(4);
		while(Application.loadedLevelName != "scigalka lm")
			Host.Frames(1);
		Assert.NotNull(kept);
		Assert.Same(kept, BusBeatManager.instance);
		Assert.Equal(0, kept.busBeats[0].volume);
		Assert.True(kept.busBeats[0].loop);

		// The coin truck stands at z 30.
		GameManager.instance.speed = 0;
		AudioSource beat = kept.busBeats[BusPaintManager.enemyCarPaint];
		foreach(float[] atVolume in new[] { new[] { 30f, 1 }, new[] { 22.5f, 0.5f }, new[] { 15f, 0 }, new[] { 0f, 0 } })
		{
			GameManager.instance.playerTransform.position = new Vector3(0, 0, atVolume[0]);
			Host.Frames(1);
			Assert.Equal(atVolume[1], beat.volume, 3);
		}
	}

	[Fact]
	public void FollowCameraStartsSlowAndRaisedThenSettlesFollowsTheBusAndShakes()
	{
		Host.Race();
		Transform camera = StraightEndlessCamera.instance.transform;
		Transform bus = GameManager.instance.playerTransform;
		Host.Frames(1);
		Assert.Equal(0.01f, Time.timeScale);
		// On the first frame, time runs at 0.01 and the camera sits at 1.75 times its normal
		// height of 3, which is 5.25.
		Assert.Equal(3 * 1.75f, camera.position.y, 3);
		Host.Frames(300);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(3, camera.position.y, 3);
		// Behind by its distance, and by about a frame's drive, since the bus moves after FixedUpdate.
		Assert.InRange(bus.position.z - 6 - camera.position.z, 0, 0.3f);

		GameManager.instance.speed = 0;
		Host.Frames(120);
		Vector3 settled = camera.position;
		Host.Frames(1);
		// With the bus stopped, the camera moves less than 1e-4 in a frame, so any larger move
		// after Shake comes from the shake.
		Assert.Equal(0, Vector3.Distance(settled, camera.position), 4);
		StraightEndlessCamera.instance.Shake();
		Host.Frames(2);
		Assert.True(Vector3.Distance(settled, camera.position) > 0.001f);
	}

	[Fact]
	public void CinematicCameraSitsATrackWidthAsideAndDriftsOnlyInSlowMotionTenTimesFasterWhenWrecked()
	{
		Host.Race();
		Transform camera = GameObject.Find("CinematicCamera").transform;
		// The camera drifts by speed × 0.2 × fixedDeltaTime each frame, ten times that once
		// playerHP is below zero. It stops drifting when timeScale is back to 1.
		float step = GameManager.instance.speed * 0.2f * Time.fixedDeltaTime;
		Assert.Equal(GameManager.instance.playerTransform.position.x - StraightEndlessGenerator.trackWidth, camera.position.x);
		float z = camera.position.z;
		Host.Frames(1);
		Assert.Equal(z + step, camera.position.z, 4);
		GameManager.instance.playerHP = -1;
		z = camera.position.z;
		Host.Frames(1);
		Assert.Equal(z + step * 10, camera.position.z, 4);
		Host.Frames(5);
		Assert.Equal(1, Time.timeScale);
		z = camera.position.z;
		Host.Frames(1);
		Assert.Equal(z, camera.position.z);
	}
}
