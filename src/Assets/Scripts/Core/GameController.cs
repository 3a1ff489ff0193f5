/*
 * Holds the player's persistent progress in static fields. Awake loads coins, gems, counters,
 * difficulty and JSON-encoded stats from PlayerPrefs, with defaults when a key is absent. The
 * static methods change these values in memory, and Save writes every field back and flushes.
 * GetCoins and GetGems do not save, so callers follow them with Save, as CurrencyUI and PrizePanel
 * do.
 */
using System;
using UnityEngine;

public enum Difficulty
{
    EASY,
    MEDIUM,
    HARD,
    PRO
}

public class GameController : MonoBehaviour
{
    [Serializable]
    public class PlayerStats
    {
        public int offlineEasyWins;
        public int offlineMediumWins;
        public int offlineHardWins;
        public int offlineProWins;
        public int offlineKills;
        public int offlineMatches;
        public int onlineFirstPlaces;
        public int onlineSecondPlaces;
        public int onlineThirdPlaces;
        public int onlineKills;
        public int onlineMatches;
    }

    public static int numCoins;
    public static int gems;
    public static int matchesRun;
    public static int menuTutorialStatus;
    public static int coinMultLevel;
    public static Difficulty difficulty = Difficulty.MEDIUM;
    public static PlayerStats playerStats = new PlayerStats();

    private void Awake()
    {
        // The object survives scene loads, so the static state keeps a live owner.
        DontDestroyOnLoad(gameObject);
        numCoins = PlayerPrefs.GetInt("numCoins", 0);
        gems = PlayerPrefs.GetInt("gems", 0);
        matchesRun = PlayerPrefs.GetInt("matchesRun", 0);
        menuTutorialStatus = PlayerPrefs.GetInt("menuTutorialStatus", 0);
        coinMultLevel = PlayerPrefs.GetInt("coinMultLevel", 0);
        // Difficulty is stored as its integer value, and MEDIUM is the fallback when no key
        // exists.
        difficulty = (Difficulty)PlayerPrefs.GetInt("difficulty", (int)Difficulty.MEDIUM);
        string stats = PlayerPrefs.GetString("playerStats", "");
        // A missing or empty stats string gives fresh zeroed stats instead of parsing.
        playerStats = string.IsNullOrEmpty(stats) ? new PlayerStats() : JsonUtility.FromJson<PlayerStats>(stats);
    }

    public static void GetCoins(int amount)
    {
        // The amount may be negative, as PrizePanel uses to pay, and no lower bound is applied
        // here.
        numCoins += amount;
    }

    public static void GetGems(int amount)
    {
        gems += amount;
    }

    public static void IncrementMatchRun()
    {
        // Every increment is written to disk at once through Save.
        matchesRun++;
        Save();
    }

    public static void Save()
    {
        PlayerPrefs.SetInt("numCoins", numCoins);
        PlayerPrefs.SetInt("gems", gems);
        PlayerPrefs.SetInt("matchesRun", matchesRun);
        PlayerPrefs.SetInt("menuTutorialStatus", menuTutorialStatus);
        PlayerPrefs.SetInt("coinMultLevel", coinMultLevel);
        PlayerPrefs.SetInt("difficulty", (int)difficulty);
        PlayerPrefs.SetString("playerStats", JsonUtility.ToJson(playerStats));
        PlayerPrefs.Save();
    }
}
