/*
 * String prefixes joined to a level id to form PlayerPrefs keys, as in "TimeTrophy_ch03.lv07".
 */
using UnityEngine;

public class TrophyType
{
	public static readonly string TIME = "TimeTrophy_";
	
	public static readonly string UNHARM = "UnharmTrophy_";
	
	public static readonly string GATHERING = "GatheringTrophy_";
	
	public static readonly string PERFECT = "PerfectTrophy_";
}
