/*
 * Picks enemy paint like the enemy addons script but remembers the last index it applied in
 * currentCarpaint. Enabling or resetting draws a new random index through GnatMisc.NextExcluding
 * and writes it to BusPaintManager.enemyCarPaint. It then swaps the body material and starts the
 * beat with the same index. That index also reads BusBeatManager's beats in the log lines, so it
 * must be valid there too.
 */
using UnityEngine;

public class CarAddonsEnemyCopy : MonoBehaviour {
	
	public Material[] carPaints;
    private int currentCarpaint = 0;
	public GameObject carBody;

	void OnEnable () {
		SetRandomCarPaint(currentCarpaint);
		if (GameManager.instance != null)
		{
			foreach(Renderer r in transform.GetComponentsInChildren<Renderer>())
				r.material.shader = Shader.Find("Mobile/Unlit (Supports Lightmap)");
		}
	}

	public void ResetAddons ()
	{
		SetRandomCarPaint(currentCarpaint);
	}

	public int SetCarPaint (int n)
	{
		// Takes n as given, with no wrapping, so it must already be a valid paint and beat index.
		BusPaintManager.enemyCarPaint = n;
		carBody.renderer.material = BusPaintManager.carPaints[BusPaintManager.enemyCarPaint];
		EpicBeatManager.instance.SetEpicBeat(BusPaintManager.enemyCarPaint);
		Debug.Log ("> Carpaint beat Setting " + BusBeatManager.instance.busBeats[BusPaintManager.enemyCarPaint].name);
		Debug.Log ("> EnemyCarPaint " + n);
		Debug.Log ("> EnemyCarPaint " + BusPaintManager.carPaints[n].name);
		Debug.Log ("> Carpaint beat " + BusBeatManager.instance.busBeats[BusPaintManager.enemyCarPaint].name);
		currentCarpaint = n;
		return n;
	}

	/// <summary>
	/// The loop keeps drawing until the index differs from both the one passed in and the player's
	/// paint; callers pass currentCarpaint, so the result also differs from the last applied paint.
	/// </summary>
	public int SetRandomCarPaint (int nextCarPaint)
	{
		while (nextCarPaint == currentCarpaint || nextCarPaint == BusPaintManager.myCarPaint) nextCarPaint = GnatMisc.NextExcluding(GnatMisc.random, BusPaintManager.carPaints.Length, BusPaintManager.myCarPaint);
		BusPaintManager.enemyCarPaint = nextCarPaint;
		carBody.renderer.material = BusPaintManager.carPaints[BusPaintManager.enemyCarPaint];
		EpicBeatManager.instance.SetEpicBeat(nextCarPaint);
		currentCarpaint = nextCarPaint;
		Debug.Log ("> NextCarPaint " + nextCarPaint);
		Debug.Log ("> CurrentCarPaint " + currentCarpaint);
		Debug.Log ("> EnemyCarPaint " + BusPaintManager.carPaints[nextCarPaint].name);
		Debug.Log ("> SetEpicBeat: " + BusBeatManager.instance.busBeats[BusPaintManager.enemyCarPaint].name);
		return nextCarPaint;
	}

	public int SetCarPaintIter (bool next)
	{
		if (next)
		{
			SetRandomCarPaint (currentCarpaint);
			while (currentCarpaint == BusPaintManager.myCarPaint) SetRandomCarPaint (currentCarpaint);
		}
		else
		{
			SetRandomCarPaint (currentCarpaint);
			while (currentCarpaint == BusPaintManager.myCarPaint) SetRandomCarPaint (currentCarpaint);
		}
		return currentCarpaint;
	}
}
