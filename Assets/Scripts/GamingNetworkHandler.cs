using UnityEngine;
using System.Linq;

public class GamingNetworkHandler :  MonoBehaviour
{
	public static IGamingNetwork onlineAchievements;
	
	/// <summary>
	/// Google Play is always chosen as the backend here; swapping platforms means changing this
	/// line.
	/// </summary>
	static GamingNetworkHandler()
	{
		onlineAchievements = new GoogleGamingNetwork();
	}
	
	private void Start ()
	{
		onlineAchievements.authenticate();
	}
	
	public static void setPerfectTrophy(bool isActive)
	{
		setTrophy(TrophyType.PERFECT, isActive);
	}
	public static void setTimeTrophy(bool isActive)
	{
		setTrophy(TrophyType.TIME, isActive);
	}
	public static void setUnharmTrophy(bool isActive)
	{
		setTrophy(TrophyType.UNHARM, isActive);
	}
	public static void setGatheringTrophy(bool isActive)
	{
		setTrophy(TrophyType.GATHERING, isActive);
	}
	/// <summary>
	/// Trophies are saved as booleans under the key trophy prefix plus level id, for example
	/// "TimeTrophy_" plus the level.
	/// </summary>
	private static void setTrophy(string trophyType, string level, bool isActive)
	{
		string fullName = trophyType+level;
		
		PlayerPrefsX.SetBool(fullName,isActive);
	}
	private static void setTrophy(string trophyType, bool isActive)
	{
		setTrophy(trophyType,Level.currentLevel,isActive);
	}
	public static void resetAchievements()
	{
		foreach(string chapter in LevelList.levels.Keys)
		{
			foreach(string levelId in LevelList.getChapterLevels(chapter))
			{
				setTrophy(TrophyType.PERFECT,levelId,false);
				setTrophy(TrophyType.UNHARM,levelId,false);
				setTrophy(TrophyType.GATHERING,levelId,false);
				setTrophy(TrophyType.TIME,levelId,false);
				// Forcing float.MaxValue marks the best time as unset, because ordinary saves only
				// ever lower it.
				setLevelTime(float.MaxValue,levelId,true);
				Level.setLevelCompleted(levelId,false);
			}
		}
	}
	public static bool getTrophy(string trophyType,string levelId)
	{
		string fullName = trophyType+levelId;
		
		return PlayerPrefsX.GetBool(fullName);
	}
	
	/// <summary>
	/// The chapter id doubles as the leaderboard id, and nothing is sent while offline.
	/// </summary>
	public static void uploadCurrentScore(string totalScore)
	{
		if(Common.isOnline)
		{
			onlineAchievements.submitScore(totalScore, totalScore, Level.currentChapter);
		}
		
	}
	
	public static void unlockAchievement(string id)
	{
		if(Common.isOnline)
		{
			onlineAchievements.unlockAchievement(id);
		}
	}
	
	/// <summary>
	/// Determines whether the chapter is complete due to all the levels are completed
	/// </summary>
	/// <param name='chapter'>
	/// current chapter.
	/// </param>
	public static bool getChapterComplete(string chapter)
	{
		return LevelList.getChapterLevels(chapter).All(level =>
			{
				return Level.checkLevelCompleted(level);
			});
	}

	/// <summary>
	/// Gets the chapter time.
	/// </summary>
	/// <returns>
	/// The chapter time.
	/// </returns>
	/// <param name='chapter'>
	/// chapter.
	/// </param>
	public static float getChapterTime(string chapter)
	{
		// Levels with no stored time read as 0 from getLevelTime and add nothing to the sum.
		return LevelList.getChapterLevels(chapter).Sum(id =>
			                   {
				return getLevelTime("LevelTime_" + id);
			});
	}
	
	/// <summary>
	/// Sets level time of the finished level.
	/// </summary>
	/// <param name='finishTime'>
	/// Finish time.
	/// </param>
	public static void setLevelTime(float finishTime)
	{
		setLevelTime(finishTime,Level.currentLevel,false);
	}
	
	/// <summary>
	/// Sets the level time.
	/// </summary>
	/// <param name='finishTime'>Required, current level finish time</param>
	/// <param name='level'>Level to set the time for</param>
	/// <param name='isForced'>Optional, force set time</param>
	public static void setLevelTime(float finishTime, string level, bool isForced = false)
	{
		// Best times are saved under "LevelTime_" plus the level id.
		string fullName = "LevelTime_"+level;
		
		if(isForced)
		{
			PlayerPrefs.SetFloat(fullName,finishTime);
			return;
		}

		float currentLevelTime = PlayerPrefs.GetFloat(fullName,float.MaxValue);
		
		// Without force, only a faster time replaces the stored one.
		if(finishTime < currentLevelTime)
		{
			PlayerPrefs.SetFloat(fullName,finishTime);
		}
	}
	/// <summary>
	/// Gets the level time for the selected level
	/// </summary>
	/// <returns>
	/// The level time.
	/// </returns>
	/// <param name='levelId'>
	/// Level identifier.
	/// </param>
	public static float getLevelTime(string levelId)
	{
		// The key is read as given, so callers pass the "LevelTime_" key that setLevelTime writes.
		return PlayerPrefs.GetFloat(levelId);
	}
}
