/*
 * Looks up a stage's unlock cost: land 0 reads hardLand, land 1 reads easyLand, and any other land
 * costs 0.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class UnlockPointDB : MonoBehaviour
{
    public List<ObscuredInt> easyLand;
    public List<ObscuredInt> hardLand;

    public int GetLockPoint(int currentLand, int stage)
    {
        if(currentLand == 0)
        {
            return hardLand[stage];
        }
        else if(currentLand == 1)
        {
            return easyLand[stage];
        }

        return 0;
    }
}
