/*
 * Trophy progression. Total XP and the index of the last unlocked trophy persist in PlayerPrefs,
 * where -1 means none is unlocked.
 */
using UnityEngine;

public class TrophiesManager : MonoBehaviour
{
    public static int trophyUnlocked = -1;

    [SerializeField]
    private int[] targetXP = { 250, 1000, 2500 };

    private static TrophiesManager instance;

    private void Awake()
    {
        instance = this;
        trophyUnlocked = PlayerPrefs.GetInt("trophyUnlocked", -1);
    }

    public static TrophiesManager Instance()
    {
        return instance;
    }

    public int GetTargetXP(int trophy)
    {
        // The index is clamped to the last target, so once every trophy is unlocked the target
        // stays at 2500.
        return targetXP[Mathf.Min(trophy, targetXP.Length - 1)];
    }

    public int GetCurrentTargetXP()
    {
        return GetTargetXP(trophyUnlocked + 1);
    }

    public bool SubmitXP(int xp)
    {
        int totalXP = PlayerPrefs.GetInt("trophyXP", 0) + xp;
        PlayerPrefs.SetInt("trophyXP", totalXP);
        // At most one trophy unlocks per call. From -1 with 1200 XP submitted, the 250 target is
        // reached and the index becomes 0. The 1000 target is checked only on the next call.
        bool reached = trophyUnlocked + 1 < targetXP.Length && totalXP >= GetCurrentTargetXP();
        if (reached)
        {
            trophyUnlocked++;
            PlayerPrefs.SetInt("trophyUnlocked", trophyUnlocked);
        }
        PlayerPrefs.Save();
        return reached;
    }
}
