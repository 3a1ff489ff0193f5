/*
 * Accumulates mission progress per goal in PlayerPrefs.
 */
using UnityEngine;

public enum MissionGoal
{
    WIN_ONLINE,
    WIN_EASY,
    WIN_MEDIUM,
    WIN_HARD,
    WIN_PRO,
    GEAR_SCORE,
    XP
}

public class MissionsManager : MonoBehaviour
{
    private static MissionsManager instance;

    private void Awake()
    {
        instance = this;
    }

    public static MissionsManager Instance()
    {
        return instance;
    }

    public void ProgressMissions(MissionGoal goal, int amount)
    {
        // The key is "mission_" plus the enum name, such as "mission_WIN_EASY". Each call adds the
        // amount and flushes at once.
        string key = "mission_" + goal;
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + amount);
        PlayerPrefs.Save();
    }
}
