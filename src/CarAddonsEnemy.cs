/*
 * Chooses and applies the enemy bus paint. On enable it picks a random index that differs from
 * both the player's paint and the previous enemy paint and stores it through BusPaintManager. It
 * then puts that material on the body and starts the beat with the same index, so the paint and
 * beat lists must line up.
 */
using UnityEngine;

public class CarAddonsEnemy : MonoBehaviour {
	
	public Material[] carPaints;
    private int currentCarpaint = 0;
	public GameObject carBody;

	void OnEnable () {
		SetRandomBus();
		FixEnemyCarPaint();
		if (GameManager.instance != null)
		{
			foreach(Renderer r in transform.GetComponentsInChildren<Renderer>())
				r.material.shader = Shader.Find("Mobile/Unlit (Supports Lightmap)");
		}
	}

	public void ResetAddons ()
	{
		SetCarPaint (BusPaintManager.enemyCarPaint);
	}

	public void NextEnemyBus ()
	{	
		// Steps forward from the stored index, wrapping to 0 after the last, until it reaches one
		// that is neither the player's nor the old one; with 4 paints, old 3 and mine 0, it tries
		// 0 and then settles on 1.
		int old = BusPaintManager.enemyCarPaint;
		int maxid = BusPaintManager.carPaints.Length-1;
		int mine = BusPaintManager.myCarPaint;

		int newPaint = old;

		bool searching = true;
		while(searching)
		{
			if (newPaint + 1 <= maxid)
				newPaint = newPaint+1;
			else
				newPaint = 0;

			if (newPaint != mine && newPaint != old) searching = false;
		}

		BusPaintManager.enemyCarPaint = newPaint;
	}

	public void SetRandomBus ()
	{
		int old = BusPaintManager.enemyCarPaint;
		int maxid = BusPaintManager.carPaints.Length-1;
		int mine = BusPaintManager.myCarPaint;

		int newPaint = old;
		bool searching = true;
		while(searching)
		{
			// The integer Random.Range excludes its upper bound, so every paint index can come up.
			newPaint = Random.Range(0, BusPaintManager.carPaints.Length);
			if (newPaint != mine && newPaint != old) searching = false;
		}
		
		BusPaintManager.enemyCarPaint = newPaint;
	}

	public void FixEnemyCarPaint()
	{
		carBody.renderer.material = BusPaintManager.carPaints[BusPaintManager.enemyCarPaint];
		Debug.Log ("> EnemyCarPaint " + BusPaintManager.carPaints[BusPaintManager.enemyCarPaint].name);
		
		EpicBeatManager.instance.SetEpicBeat(BusPaintManager.enemyCarPaint);
	}

	public int SetCarPaint (int n)
	{	
		n = GnatMisc.mod(n, BusPaintManager.carPaints.Length);
		carBody.renderer.material = BusPaintManager.carPaints[n];
		BusPaintManager.enemyCarPaint = n;
		Debug.Log ("> EnemyCarPaint " + BusPaintManager.carPaints[n].name);
		currentCarpaint = n;
		return n;
	}

	public void SetCarPaintIter (bool next)
	{
		if (next) NextEnemyBus();
		else NextEnemyBus();
	}
}
