// Stand-ins for third-party plug-ins: the coroutine Job kit (Job), VoxelBusters Native Plugins (eShareResult),
// Vectrosity (its namespace only) and the AppAdvisory leaderboard service (LeaderboardManager, keeps the best score).
using System;

public class Job
{
    public bool running = true;

    public void Kill()
    {
        running = false;
    }
}

namespace VoxelBusters.NativePlugins
{
    public enum eShareResult
    {
        CLOSED,
        FAILED
    }
}

namespace Vectrosity
{
    internal static class VectorLine
    {
    }
}

namespace AppAdvisory.social
{
    public static class LeaderboardManager
    {
        public static int bestScore;

        public static void ReportScore(int score)
        {
            bestScore = Math.Max(bestScore, score);
            Console.WriteLine("leaderboard: " + score + " (best " + bestScore + ")");
        }
    }
}
