/*
 * Holds the fixed table of level grades: for each, the seconds between sends, the score range it
 * covers and the scores listed for its coins. Grades are indexed by position, so the order of the
 * AddLevelGrade calls sets each grade's number.
 */
using System.Collections.Generic;

public class EnemyManager
{
    public class LevelGrade
    {
        public float sendTime;
        public int mixScore;
        public int maxScore;
        public List<int> goldsIndexList;
    }

    public static List<LevelGrade> levelGrades = new List<LevelGrade>();

    /// <summary>
    /// Grade 0 is the guide; grades 1 to 5 follow the limits of Main.OnGainScore.
    /// </summary>
    public static void InitAllEnemys()
    {
        // Clearing lets a repeat call rebuild the table rather than append six more grades.
        levelGrades.Clear();
        AddLevelGrade(2f, 0, 3);
        AddLevelGrade(1.6f, 0, 19, 5, 10, 15);
        AddLevelGrade(1.4f, 20, 35, 25, 30);
        AddLevelGrade(1.2f, 36, 40, 38);
        AddLevelGrade(1f, 41, 60, 45, 50, 55);
        AddLevelGrade(0.8f, 61, 600, 100, 200, 400);
    }

    private static void AddLevelGrade(float sendTime, int mixScore, int maxScore, params int[] goldsIndexs)
    {
        LevelGrade levelGrade = new LevelGrade();
        levelGrade.sendTime = sendTime;
        levelGrade.mixScore = mixScore;
        levelGrade.maxScore = maxScore;
        levelGrade.goldsIndexList = new List<int>(goldsIndexs);
        levelGrades.Add(levelGrade);
    }
}
