/*
 * Shows one variant at a time of each car part (spoiler, bumper, neon, rims) plus a paint, and
 * keeps the player's choices in PlayerPreferences under the car number. Each SetX passes the index
 * through GnatMisc.mod with the array length, activates only that variant and saves it as the
 * car's choice only when it is already unlocked, so browsing locked parts previews them without
 * keeping them. The Iter methods step one index forward or back. GetXPrice returns 0 for unlocked
 * parts and the variant's PartPrice otherwise. UnlockX records the current variant, saves, and
 * reapplies the stored set through ResetAddons.
 */
using System;
using UnityEngine;

public class CarAddons : MonoBehaviour
{
    public GameObject carBody;

    public GameObject[] spoilers;

    public GameObject[] bumpers;

    public GameObject[] neons;

    public GameObject[] rims;
  
    [Serializable()]
    public class CarPaint
    {
        public Material material;
        public int price;
    }
	
    public int currentRims;

    public int currentSpoiler;

    public int currentBumper;

    public int currentCarpaint;

    public int currentNeon;
	
	public int carNo;

    void Start()
    {
		
        ResetAddons();
    }

    /// <summary>
    /// Returns currentRims as SetRims left it, which can differ from the index asked for.
    /// </summary>
    public int SetRimsIter(bool next)
    {
        if (next)        
            SetRims(currentRims+1);       
        else       
            SetRims(currentRims-1);        
        
        return currentRims;
    }

    public int SetSpoilerIter(bool next)
    {

        if (next)        
            SetSpoiler(currentSpoiler+1);      
        else        
            SetSpoiler(currentSpoiler-1);
        
        
        return currentSpoiler;
    }

    public int SetRims(int n)
    {

        // An empty array returns 0 without touching currentRims, so SetRimsIter then returns the
        // old value.
        if (rims.Length == 0)
            return 0;
		n = GnatMisc.mod(n, rims.Length);

        {
            int i = 0;
            foreach (var r in rims)
            {
                // Every variant except index n is switched off.
                if (i != n)
                    r.SetActive(false);
                else
                    r.SetActive(true);
                i++;
            }
        }

		// An unlocked variant becomes the saved choice at once; a locked one is only shown, but
		// currentRims still points at it so UnlockRims can buy it.
		if(PlayerPreferences.IsAddonUnlocked("rim", carNo, n))
		{
			PlayerPreferences.rims[carNo] = n;
	        PlayerPreferences.SavePreferences();
		}
        currentRims = n;

		return n;
    }

    public int SetSpoiler(int n)
    {
        if (spoilers.Length == 0)
            return 0;
		n = GnatMisc.mod(n, spoilers.Length);

        {
            int i = 0;
            foreach (var s in spoilers)
            {
                if (i != n)
                    s.SetActive(false);
                else 
                    s.SetActive(true);
                i++;
            }
        }

		if(PlayerPreferences.IsAddonUnlocked("spo", carNo, n))
		{
			PlayerPreferences.spoilers[carNo] = n;
	        PlayerPreferences.SavePreferences();
		}
        currentSpoiler = n;

		return n;
    }

    public int SetBumperIter(bool next)
    {

        if (next)        
            SetBumper(currentBumper+1);       
        else        
            SetBumper(currentBumper-1);
        
        
        return currentBumper;
    }

    public int SetBumper(int n)
    {
        if (bumpers.Length == 0)
            return 0;
		n = GnatMisc.mod(n, bumpers.Length);
		

        {
            int i = 0;
            foreach (var b in bumpers) {
				if (i != n) 
				{
					b.SetActive (false);
				} else {
					b.SetActive (true);
				}
				i++;
			}
		}
		if(PlayerPreferences.IsAddonUnlocked("bump", carNo, n))
		{
			PlayerPreferences.bumpers[carNo] = n;
	        PlayerPreferences.SavePreferences();
		}
        currentBumper = n;

		return n;
    }

    public int SetCarPaintIter(bool next)
    {

		if (next) 
		{
			SetCarPaint (currentCarpaint+1);
			// Skips the paint held in BusPaintManager.enemyCarPaint: from paint 2 with enemy paint
			// 3, next lands on 3 and is pushed on to 4.
			if(currentCarpaint == BusPaintManager.enemyCarPaint) SetCarPaint(currentCarpaint+1);
			
		} else 
		{
			SetCarPaint (currentCarpaint-1);
			if(currentCarpaint == BusPaintManager.enemyCarPaint) SetCarPaint(currentCarpaint-1);
		}
        return currentCarpaint;
    }

    public int SetCarPaint(int n)
    {
		// Paint has no unlock check and is written to BusPaintManager.myCarPaint, which is not
		// kept per carNo.
		n = GnatMisc.mod(n, BusPaintManager.carPaints.Length);
        
		carBody.renderer.material = BusPaintManager.carPaints[n];

		BusPaintManager.myCarPaint = n;
        currentCarpaint = n;

		return n;
    }

    public int SetNeonIter(bool next)
    {

        if (next)        
            SetNeon(currentNeon+1);
        else        
            SetNeon(currentNeon-1);       
        
        
        return currentNeon;
    }

    public int SetNeon(int n)
    {
		
		if (neons.Length == 0)
            return 0;
		n = GnatMisc.mod(n, neons.Length);

        {
            int i = 0;
            foreach (var ne in neons)
            {
                if (i != n)
                    ne.SetActive(false);
                else 
                    ne.SetActive(true);
                i++;
            }
        }

		if(PlayerPreferences.IsAddonUnlocked("neo", carNo, n))
		{
			PlayerPreferences.neons[carNo] = n;
	        PlayerPreferences.SavePreferences();
		}
        currentNeon = n;

		return n;
    }

    public int GetNeonPrice(int n)
    {
        if (PlayerPreferences.IsAddonUnlocked("neo", carNo, n))
            return 0;

        // n is not wrapped here, so it must already be a valid index into neons.
        return neons[n].GetComponent<PartPrice>().price;
    }

    public int GetBumperPrice(int n)
    {
        if (PlayerPreferences.IsAddonUnlocked("bump", carNo, n))
            return 0;

        return bumpers[n].GetComponent<PartPrice>().price;
    }

    public int GetSpoilerPrice(int n)
    {
        if (PlayerPreferences.IsAddonUnlocked("spo", carNo, n))
            return 0;

        return spoilers[n].GetComponent<PartPrice>().price;
    }

    public int GetCarPaintPrice(int n)
    {
            // Paint always costs nothing.
            return 0;
    }
    public int GetRimsPrice(int n)
    {
        if (PlayerPreferences.IsAddonUnlocked("rim", carNo, n))
            return 0;

        return rims[n].GetComponent<PartPrice>().price;
    }



    public string UnlockSpoiler()
    {
        // The part is unlocked and saved before ResetAddons runs, so the reapplied set includes
        // this variant.
        PlayerPreferences.UnlockAddon("spo", carNo, currentSpoiler);
		PlayerPreferences.spoilers[carNo] = currentSpoiler;
        PlayerPreferences.SavePreferences();
		
		ResetAddons();
		
        // The key is prefix, car number and index joined, so spoiler 2 on car 1 gives "spo12".
        return "spo" + carNo + currentSpoiler;
    }

    public string UnlockNeon()
    {
        PlayerPreferences.UnlockAddon("neo", carNo, currentNeon);
		PlayerPreferences.neons[carNo] = currentNeon;
        PlayerPreferences.SavePreferences();
		ResetAddons();

        return "neo" + carNo + currentNeon;
    }

    public string UnlockBumper()
    {
        PlayerPreferences.UnlockAddon("bump", carNo, currentBumper);
		PlayerPreferences.bumpers[carNo] = currentBumper;
        PlayerPreferences.SavePreferences();
		ResetAddons();

        return "bump" + carNo + currentBumper;
    }

    public string UnlockCarPaint()
    {
		PlayerPreferences.UnlockAddon("cp", carNo, currentCarpaint);
		PlayerPreferences.carPaints[carNo] = currentCarpaint;
        PlayerPreferences.SavePreferences();
		// ResetAddons takes paint from BusPaintManager.myCarPaint, which SetCarPaint already set
		// to this index, not from PlayerPreferences.carPaints.
		ResetAddons();

        return "cp" + carNo + currentCarpaint;
    }

    public string UnlockRims()
    {
        PlayerPreferences.UnlockAddon("rim", carNo, currentRims);
		PlayerPreferences.rims[carNo] = currentRims;
        PlayerPreferences.SavePreferences();
		ResetAddons();
	
        return "rim" + carNo + currentRims;
    }

    public void ResetAddons()
    {
        // Each SetX call here also writes the value back and saves preferences when that part is
        // unlocked.
        SetSpoiler(PlayerPreferences.spoilers[carNo]);
        SetBumper(PlayerPreferences.bumpers[carNo]);
        SetNeon(PlayerPreferences.neons[carNo]);
		SetCarPaint (BusPaintManager.myCarPaint);
        SetRims(PlayerPreferences.rims[carNo]);
    }
    /// <summary>
    /// Restores the saved parts on every slot except the one being browsed, so the preview on the
    /// current selector stays.
    /// </summary>
    public void ResetAddonsForNewSelector(ItemType type)
    {

        if (type != ItemType.SPOILER)
            SetSpoiler(PlayerPreferences.spoilers[carNo]);
        if (type != ItemType.BUMPER)
            SetBumper(PlayerPreferences.bumpers[carNo]);
        if (type != ItemType.NEON)
            SetNeon(PlayerPreferences.neons[carNo]);
        if (type != ItemType.CARPAINT)
			SetCarPaint (BusPaintManager.myCarPaint);
        if (type != ItemType.RIMS)
            SetRims(PlayerPreferences.rims[carNo]);
    }
}
