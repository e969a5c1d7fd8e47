/*
 * Holds shop prices as enum values, read by casting a member to int.
 */
using UnityEngine;

public enum Costs{
    /// <summary>
    /// Members sharing a value, like the 300s, are equal, so turning 300 back into a name may give
    /// any of them.
    /// </summary>
    DEEPTANK=300,
    DEEPTANK_2=300,
    DEEPTANK_3=400,
    DEEPTANK_4=500,
    DEEPTANK_5=1000,
    COMPASS=300,
    FRAGCOUNTER=300,
    ACHIEVEMENTS=1000,
    KAYAK=3000,
    LUXURY=3000,
    DARKPEARL=11500,
    DOUBLEPOINTS_2=300,
    DOUBLEPOINTS_3=400,
    DOUBLEPOINTS_4=500,
    DOUBLEPOINTS_5=1000,
    SLOWEDTIME_2=300,
    SLOWEDTIME_3=400,
    SLOWEDTIME_4=500,
    SLOWEDTIME_5=1000,
    INVINCIBLE=300,
    INVINCIBLE_2=300,
    INVINCIBLE_3=400,
    INVINCIBLE_4=500,
    INVINCIBLE_5=1000,
    SHARKEDO=1000,
    CAPACITY_2=300,
    CAPACITY_3=400,
    CAPACITY_4=500,
    CAPACITY_5=1000,
    ROUGHSEA=1500,
    WATERHELL=5000,
}
