/*
 * Tracks the current match's scoreboard. An empty scoreboard means the game has ended, and CleanUp
 * empties it. MyScore looks up the entry for NetworkedPlayer.myPlayer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GameMode
{
    Regular,
    Blitz
}

[Serializable]
public class ScoreboardEntry
{
    public NetworkedPlayer player;
    public int kills;
}

public class MatchManager : MonoBehaviour
{
    public static bool isInTutorial;

    public GameMode gameType;
    public List<ScoreboardEntry> scoreboard = new List<ScoreboardEntry>();

    private static MatchManager instance;

    private void Awake()
    {
        instance = this;
    }

    public static MatchManager Instance()
    {
        return instance;
    }

    public bool GameHasEnded()
    {
        return scoreboard.Count == 0;
    }

    public bool MyScore(out ScoreboardEntry entry)
    {
        // Entries with a null player are skipped, and the first match is returned.
        entry = scoreboard.Find(e => e.player != null && e.player == NetworkedPlayer.myPlayer);
        return entry != null;
    }

    public void CleanUp()
    {
        scoreboard.Clear();
    }
}
