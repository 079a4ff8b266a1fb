/*
 * Tests for the garage part pickers and the paint rules. They cover how arrows preview rims and
 * paints, what unlocking saves, and how GnatMisc's wrap-around and exclusion helpers pick the
 * rival's paint. They also check the rival bus's material and beat.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GarageTests
{
	[Fact]
	public void ArrowsPreviewPartsWithTheirPriceAndOnlyUnlockedPartsAreSaved()
	{
		Host.Start();
		CarAddons bus = Host.Find<CarAddons>("Bus");
		TextMesh price = Host.Find<TextMesh>("RIMSPrice");
		// From rim 0, the minus arrow wraps to rim 3 and shows its price. The saved rim in
		// PlayerPreferences.rims[0] stays 0 until the rim is unlocked.
		Host.Tap("RIMS-");
		Assert.Equal(3, bus.currentRims);
		Assert.True(bus.rims[3].activeSelf);
		Assert.False(bus.rims[0].activeSelf);
		Assert.Equal("2.500", price.text);
		Assert.Equal(0, PlayerPreferences.rims[0]);

		Assert.Equal("rim03", bus.UnlockRims());
		Assert.Equal(3, PlayerPreferences.rims[0]);
		Host.Tap("RIMS+");
		Host.Tap("RIMS-");
		// Once rim 3 is unlocked, stepping away and back shows its price as "0".
		Assert.Equal("0", price.text);
		Assert.Equal(3, PlayerPreferences.rims[0]);

		// The paint arrows step over the rival's paint both ways.
		BusPaintManager.enemyCarPaint = 1;
		Host.Tap("CARPAINT+");
		Assert.Equal(2, bus.currentCarpaint);
		Assert.Equal(2, BusPaintManager.myCarPaint);
		Assert.Same(BusPaintManager.carPaints[2], bus.carBody.renderer.material);
		Host.Tap("CARPAINT-");
		Host.Tap("CARPAINT-");
		Assert.Equal(3, bus.currentCarpaint);
	}

	[Fact]
	public void ModWrapsIntoRangeAndNextExcludingNeverGivesTheExcludedIndex()
	{
		// Unlike C#'s % operator, mod stays in 0..n-1: -1 gives 3 where -1 % 4 would give -1.
		Assert.Equal(3, GnatMisc.mod(-1, 4));
		Assert.Equal(0, GnatMisc.mod(4, 4));
		Assert.Equal(1, GnatMisc.mod(9, 4));
		HashSet<int> seen = new HashSet<int>();
		// Over 200 draws from 0..3 with 2 excluded, every other value should appear and 2 never
		// should.
		for(int i = 0; i < 200; i++)
			seen.Add(GnatMisc.NextExcluding(GnatMisc.random, 4, 2));
		Assert.Equal(new HashSet<int> { 0, 1, 3 }, seen);
	}

	[Fact]
	public void RivalPaintIsNeitherThePlayersNorTheLastAndItsMaterialAndBeatFollow()
	{
		Host.Race();
		CarAddonsEnemy rival = Host.Find<CarAddonsEnemy>("RivalBus");
		CarAddonsEnemyCopy copy = Host.Find<CarAddonsEnemyCopy>("RivalBusCopy");
		AudioSource[] beats = BusBeatManager.instance.busBeats;
		BusPaintManager.myCarPaint = 1;
		// Each random pick must differ from the previous rival paint and from the player's paint
		// 1.
		for(int i = 0; i < 10; i++)
		{
			int last = BusPaintManager.enemyCarPaint;
			rival.SetRandomBus();
			Assert.NotEqual(last, BusPaintManager.enemyCarPaint);
			Assert.NotEqual(1, BusPaintManager.enemyCarPaint);
		}
		rival.FixEnemyCarPaint();
		Assert.Same(BusPaintManager.carPaints[BusPaintManager.enemyCarPaint], rival.carBody.renderer.material);
		Assert.True(beats[BusPaintManager.enemyCarPaint].isPlaying);

		// Each iteration must stop the previous paint's beat and play the new one; last starts at
		// -1 so the first pass skips that check.
		for(int i = 0, last = -1; i < 10; i++)
		{
			int paint = copy.SetCarPaintIter(true);
			Assert.NotEqual(1, paint);
			Assert.Same(BusPaintManager.carPaints[paint], copy.carBody.renderer.material);
			Assert.True(beats[paint].isPlaying);
			if(last >= 0)
			{
				Assert.NotEqual(last, paint);
				Assert.False(beats[last].isPlaying);
			}
			last = paint;
		}
		int other = GnatMisc.mod(BusPaintManager.enemyCarPaint + 1, BusPaintManager.carPaints.Length);
		copy.SetCarPaint(other);
		Assert.Same(BusPaintManager.carPaints[other], copy.carBody.renderer.material);
		Assert.True(beats[other].isPlaying);

		// The next paint wraps past the end and skips the player's.
		BusPaintManager.myCarPaint = 0;
		BusPaintManager.enemyCarPaint = 3;
		rival.NextEnemyBus();
		Assert.Equal(1, BusPaintManager.enemyCarPaint);
	}
}
