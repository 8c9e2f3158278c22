/*
 * Holds a fixed table of chapters, each an ordered array of ten levels with a goal time, and
 * answers lookups on it by scene name, such as a chapter's level names, a level's goal time or the
 * level after it. Unlock state lives in PlayerPrefs through PlayerPrefsX under the key
 * "chapter.lvNN". That key is the same string as a level's scene name, so unlockLevel,
 * unlockLevelsHelper and isLevelUnlocked agree on keys. unlockLevels opens whole chapters once a
 * chapter is finished, and firstNineLevelsBeat checks online level times to decide whether a
 * chapter's tenth level opens. Most lookups use LINQ First and throw when no level matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public sealed class LevelList {

  /// <summary>
  /// Maps a chapter key to its levels in play order; array position gives the order that
  /// getNextLevel and isLastLevel rely on. The static constructor fills it once, before the class
  /// is first used.
  /// </summary>
  public static readonly Dictionary<string, LevelInfo[]> levels;

  /// <summary>
  /// Dictionary.Add throws ArgumentException on a repeated key, so each chapter key may appear only
  /// once. All eight chapters use the two-argument LevelInfo constructor, which leaves bonusLevel
  /// null.
  /// </summary>
  static LevelList() {
    levels = new Dictionary<string, LevelInfo[]>();

    levels .Add ("ch01", new LevelInfo[]{
        new LevelInfo("ch01.lv01", 60f       ),
        new LevelInfo("ch01.lv02", 25f       ),
        new LevelInfo("ch01.lv03", 22f       ),
        new LevelInfo("ch01.lv04", 18f       ), 
        new LevelInfo("ch01.lv05", 30f       ),
        new LevelInfo("ch01.lv06", 40f       ),
        new LevelInfo("ch01.lv07", 34f       ),
        new LevelInfo("ch01.lv08", 30f       ),
        new LevelInfo("ch01.lv09", 49f       ), 
        new LevelInfo("ch01.lv10", 27f       )
      });
    levels .Add ("ch-01", new LevelInfo[]{
        new LevelInfo("ch-01.lv01", 22f      ),
        new LevelInfo("ch-01.lv02", 15f      ),
        new LevelInfo("ch-01.lv03", 22f      ),
        new LevelInfo("ch-01.lv04", 14f      ), 
        new LevelInfo("ch-01.lv05", 26f      ),
        new LevelInfo("ch-01.lv06", 35.5f    ),
        new LevelInfo("ch-01.lv07", 35f      ),
        new LevelInfo("ch-01.lv08", 28f      ),
        new LevelInfo("ch-01.lv09", 48.5f    ), 
        new LevelInfo("ch-01.lv10", 23f      )
      });
    levels .Add ("ch02", new LevelInfo[]{
        new LevelInfo("ch02.lv01", 33f       ),
        new LevelInfo("ch02.lv02", 27f       ),
        new LevelInfo("ch02.lv03", 20f       ),
        new LevelInfo("ch02.lv04", 38f       ), 
        new LevelInfo("ch02.lv05", 18.5f     ),
        new LevelInfo("ch02.lv06", 25f       ),
        new LevelInfo("ch02.lv07", 28.5f     ),
        new LevelInfo("ch02.lv08", 69f       ),
        new LevelInfo("ch02.lv09", 33f       ), 
        new LevelInfo("ch02.lv10", 40f       )
      });
    levels.Add ("ch-02", new LevelInfo[]{
        new LevelInfo("ch-02.lv01", 42f      ),
        new LevelInfo("ch-02.lv02", 57f      ),
        new LevelInfo("ch-02.lv03", 22f      ),
        new LevelInfo("ch-02.lv04", 35f      ), 
        new LevelInfo("ch-02.lv05", 27f      ),
        new LevelInfo("ch-02.lv06", 30f      ),
        new LevelInfo("ch-02.lv07", 40f      ),
        new LevelInfo("ch-02.lv08", 70f      ),
        new LevelInfo("ch-02.lv09", 37f      ), 
        new LevelInfo("ch-02.lv10", 55f      )
      });
    levels .Add ("ch03", new LevelInfo[]{
        new LevelInfo("ch03.lv01", 11f       ),
        new LevelInfo("ch03.lv02", 30f       ),
        new LevelInfo("ch03.lv03", 27f       ),
        new LevelInfo("ch03.lv04", 34f       ), 
        new LevelInfo("ch03.lv05", 57f       ),
        new LevelInfo("ch03.lv06", 40f       ),
        new LevelInfo("ch03.lv07", 65f       ),
        new LevelInfo("ch03.lv08", 35.5f     ),
        new LevelInfo("ch03.lv09", 37f       ), 
        new LevelInfo("ch03.lv10", 87f       )
      });
    levels .Add ("ch-03", new LevelInfo[]{
        new LevelInfo("ch-03.lv01", 15f      ),
        new LevelInfo("ch-03.lv02", 35f      ),
        new LevelInfo("ch-03.lv03", 27f      ),
        new LevelInfo("ch-03.lv04", 34f      ), 
        new LevelInfo("ch-03.lv05", 57f      ),
        new LevelInfo("ch-03.lv06", 42f      ),
        new LevelInfo("ch-03.lv07", 80f      ),
        new LevelInfo("ch-03.lv08", 35.5f    ),
        new LevelInfo("ch-03.lv09", 37f      ), 
        new LevelInfo("ch-03.lv10", 90f      )
      });
    levels .Add ("ch04", new LevelInfo[]{
        new LevelInfo("ch04.lv01", 10f       ),
        new LevelInfo("ch04.lv02", 10f       ),
        new LevelInfo("ch04.lv03", 10f       ),
        new LevelInfo("ch04.lv04", 10f       ), 
        new LevelInfo("ch04.lv05", 10.5f     ),
        new LevelInfo("ch04.lv06", 10f       ),
        new LevelInfo("ch04.lv07", 18.5f     ),
        new LevelInfo("ch04.lv08", 10f       ),
        new LevelInfo("ch04.lv09", 10f       ), 
        new LevelInfo("ch04.lv10", 10f       )
      });
    levels .Add ("ch-04", new LevelInfo[]{
        new LevelInfo("ch-04.lv01", 10f       ),
        new LevelInfo("ch-04.lv02", 10f       ),
        new LevelInfo("ch-04.lv03", 10f       ),
        new LevelInfo("ch-04.lv04", 10f       ), 
        new LevelInfo("ch-04.lv05", 10.5f     ),
        new LevelInfo("ch-04.lv06", 10f       ),
        new LevelInfo("ch-04.lv07", 18.5f     ),
        new LevelInfo("ch-04.lv08", 10f       ),
        new LevelInfo("ch-04.lv09", 10f       ), 
        new LevelInfo("ch-04.lv10", 10f       )
      });
  }

  /// <summary>
  /// One level entry: its scene name, the goal time that LevelSelectButton shows as the trophy
  /// target, and an optional bonus scene name that stays null under the two-argument constructor.
  /// </summary>
  public class LevelInfo {
    public float goalTime;
    public string name;
    public string bonusLevel;

    public LevelInfo(string name, float goalTime) {
      this.name = name;
      this.goalTime = goalTime;
    }

    public LevelInfo(string name, float goalTime, string bonusLevel) {
      this.name = name;
      this.goalTime = goalTime;
      this.bonusLevel = bonusLevel;
    }
  }

  /// <summary>
  /// Scans chapters in dictionary order and returns the key of the first whose array holds the
  /// scene name; First throws InvalidOperationException when no chapter has it. Level names carry
  /// their chapter prefix, so at most one chapter matches.
  /// </summary>
  public static string getLevelChapter(string sceneName) {
    string chapter = levels
      .First(chp =>   chp.Value.Any(lvl => lvl.name == sceneName))
      .Key;
    
    return chapter;
  }

  /// <summary>
  /// Checks the loaded scene name for a "chB" prefix; no chapter key in levels has that prefix.
  /// </summary>
  public static bool isInBonusLevel() {
    return Application.loadedLevelName.StartsWith("chB");
  }

  /// <summary>
  /// Finds the chapter the same way getLevelChapter does, then delegates to the two-argument
  /// overload; e.g. "ch02.lv08" resolves to "ch02" and returns 69.
  /// </summary>
  public static float getLevelGoalTime(string sceneName) {
    string chapter = levels
      .First(chp =>   chp.Value.Any(lvl => lvl.name == sceneName))
      .Key;
    
    return getLevelGoalTime(chapter, sceneName);
  }


  /// <summary>
  /// The indexer throws KeyNotFoundException for an unknown chapter, and First throws when the
  /// scene name is not in that chapter.
  /// </summary>
  public static float getLevelGoalTime(string chapter, string sceneName) {    
    return levels[chapter]
      .First(lvl =>  lvl.name == sceneName)
      .goalTime;
  }

  /// <summary>
  /// Names come back in play order, e.g. "ch03" gives "ch03.lv01" through "ch03.lv10".
  /// </summary>
  public static string[] getChapterLevels(string chapter) {
    return levels[chapter].Select(level => level.name).ToArray();
  }

  public static int getChapterLength(string chapter) {
    return levels[chapter].Length;
  }

  /// <summary>
  /// Compares against the final array entry, so for "ch01" only "ch01.lv10" returns true.
  /// </summary>
  public static bool isLastLevel(string chapter, string sceneName) {
    return levels[chapter][levels[chapter].Length-1].name == sceneName;
  }

  /// <summary>
  /// When the chapter or level is missing, it logs and pauses the editor with Debug.Break, then
  /// still reaches First, which throws for a missing level. For every entry now in levels the
  /// result is null, since none sets bonusLevel.
  /// </summary>
  public static string getBonusLevel(string chapter, string sceneName) {
    if (!levels.ContainsKey(chapter) || 
        !levels[chapter].Any(lvl => lvl.name == sceneName))
    {
      Debug.LogError("Not defined bonus level in levelList exception");
      Debug.Break();
    }
    return levels[chapter]
      .First(lvl => lvl.name == sceneName)
      .bonusLevel;
  }

  /// <summary>
  /// Returns the very LevelInfo instance held in the array, so Array.IndexOf in getNextLevel finds
  /// it by reference.
  /// </summary>
  private static LevelList.LevelInfo getLevel(string chapter, string sceneName) {
    return levels[chapter].First(lvl => lvl.name == sceneName);    
  }


  /// <summary>
  /// Returns the following entry's name, or "LevelSelect" after the last one. For example,
  /// "ch01.lv09" sits at index 8, below 9, so "ch01.lv10" comes back, while "ch01.lv10" at index 9
  /// yields "LevelSelect".
  /// </summary>
  public static string getNextLevel(string chapter, string sceneName) {
    int  levelIndex = Array.IndexOf(levels[chapter], getLevel(chapter, sceneName));
    
    if (levelIndex == -1) {
      Debug.LogError("Not defined level in levelList exception");
      Debug.Break();
    }
    
    // After the last level of a chapter comes level select, as btnNextLevel does.
    if (levelIndex< levels [chapter].Length-1) {
      return levels[chapter][levelIndex+1].name;
    } else {
      return "LevelSelect";
    }

  }


  /// <summary>
  /// Builds the same key as the scene name, e.g. ("ch02", "03") writes "ch02.lv03"; level must
  /// already be two digits.
  /// </summary>
  public static void unlockLevel(string chapter, string level) {
    PlayerPrefsX.SetBool(chapter + ".lv" + level, true);
  }

  public static void unlockLevel(string sceneName) {
    PlayerPrefsX.SetBool(sceneName, true);
  }

  /// <summary>
  /// Opens the chapters that follow a finished one: ch00 opens ch01, ch01 opens ch02, ch02 opens
  /// ch03, and ch03 opens all three dash chapters. The dash chapters only log, and other keys such
  /// as ch04 match no case and do nothing.
  /// </summary>
  public static void unlockLevels(string chapter)
  {
    switch (chapter) {
    case "ch00" :
      unlockLevelsHelper("ch01");
      break;
    case "ch01" :
      unlockLevelsHelper("ch02");
      break;
    case "ch02" :
      unlockLevelsHelper("ch03");      
      break;
    case "ch03" :
      unlockLevelsHelper("ch-01");
      unlockLevelsHelper("ch-02");
      unlockLevelsHelper("ch-03");
      break;
    case "ch-01" :
    case "ch-02" :
    case "ch-03" :
      Debug.Log("nothing happens");
      break;
    }
  }

  /// <summary>
  /// Marks levels from 01 up to the limit as unlocked. Chapters without a dash stop at 09 while
  /// dash chapters include 10, so "ch02" gets ch02.lv01 through ch02.lv09 and "ch-01" gets
  /// ch-01.lv01 through ch-01.lv10.
  /// </summary>
  public static void unlockLevelsHelper(string chapter)
  {
    int levelLimit = 9;
    if (chapter.Contains("-")) { levelLimit = 10; }
    for (int i = 1; i <= levelLimit; i++)
    {
      var current = string.Format("{0:D2}", i);
      unlockLevel(chapter, current);
    }   
  }

  /// <summary>
  /// Returns false at the first of levels 01 to 09 with no recorded time, treating float.MaxValue
  /// as zero. Keys are built from Level.currentChapter, e.g. "LevelTime_ch02.lv05".
  /// </summary>
  public static bool firstNineLevelsBeat(string chapter)
  {
    for (int i = 1; i <= 9; i++)
    {
      var current = string.Format("{0:D2}", i);
      var chapterName = string.Format("{0}.lv{1}", Level.currentChapter, current);
      float gameCenterTime = GamingNetworkHandler.getLevelTime("LevelTime_" + chapterName);
      if (gameCenterTime == float.MaxValue) { gameCenterTime = 0; }
      if (gameCenterTime == 0) { return false; }
    }
    return true;
  }

  /// <summary>
  /// Reads the key that unlockLevel writes; e.g. ("ch-02", "07") reads "ch-02.lv07".
  /// </summary>
  public static bool isLevelUnlocked(string chapter, string level) {
    return PlayerPrefsX.GetBool(chapter + ".lv" + level);
  }


}
