/*
 * Keeps per-gun state for the guns currently held, keyed by ItemName. Readers return the first
 * match, while writers change every entry with that name, so entries with duplicate names all
 * receive updates but only the first is ever read.
 */
using UnityEngine;
using System.Collections.Generic;

public class GunAmmoManager : MonoBehaviour {

    /// <summary>
    /// Duplicates are allowed; AddNewGun appends without checking for an existing name.
    /// </summary>
    public List<Inventory_Item> currentGuns = new List<Inventory_Item>();
    public void AddNewGun(Inventory_Item gun)
    {
        currentGuns.Add(gun);
    }

    public void RemoveGun(string gunTypeName)
    {
        // Walks backward so RemoveAt doesn't shift entries still to be checked; every entry with
        // the name is removed.
        for (int i = currentGuns.Count - 1; i >= 0; i--)
        {
            if(currentGuns[i].ItemName == gunTypeName)
            {
                currentGuns.RemoveAt(i);
            }
        }

        
    }
    
    public int GetCurrentAmmo(string gunTypeName)
    {

        for (int i = 0; i < currentGuns.Count; i++)
        {
            if (currentGuns[i].ItemName == gunTypeName)
            {
                return currentGuns[i].CurrentAmmoInClip;
            }
        }

        
        // -1 signals that no gun has that name; a held gun's clip can itself be zero.
        return -1;
    }

    public void DeductGunAmmo(string gunTypeName, int ammoAmount)
    {
        for (int i = 0; i < currentGuns.Count; i++)
        {
            if (currentGuns[i].ItemName == gunTypeName)
            {
                // There is no clamping, so deducting more than the clip holds leaves a negative
                // count.
                currentGuns[i].CurrentAmmoInClip -= ammoAmount;
            }
        }
    }

    public void AddGunAmmo(string gunTypeName, int ammoAmount)
    {
        for (int i = 0; i < currentGuns.Count; i++)
        {
            if (currentGuns[i].ItemName == gunTypeName)
            {
                currentGuns[i].CurrentAmmoInClip += ammoAmount;
            }
        }
    }

    public void SetGunAmmo(string gunTypeName, int ammoAmount)
    {
        for (int i = 0; i < currentGuns.Count; i++)
        {
            if (currentGuns[i].ItemName == gunTypeName)
            {
                currentGuns[i].CurrentAmmoInClip = ammoAmount;
            }
        }
    }

    public Inventory_Item FindGun(string gunTypeName)
    {

        for (int i = 0; i < currentGuns.Count; i++)
        {
            if (currentGuns[i].ItemName == gunTypeName)
            {
                return currentGuns[i];
            }
        }

        // Returns null when no name matches, so callers must check before use.
        return null;
    }

    public void ChangeScopeOnGun(string gunName, string newScope)
    {
        for (int i = 0; i < currentGuns.Count; i++)
        {
            if (currentGuns[i].ItemName == gunName)
            {
                currentGuns[i].CurrentScopeAttached = newScope;
            }
        }
    }

}
