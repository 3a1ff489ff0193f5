/*
 * Joins a named or a random room through GameServer. Either path leads to Joined, which clears
 * offline mode and opens the matchmaking menu through MenusManager.
 */
using UnityEngine;

public enum MatchmakingMode
{
    FillRoom
}

public class NetworkManagerWiz : MonoBehaviour
{
    /// <summary>
    /// A static flag read by IsInOfflineMode.
    /// </summary>
    public static bool offlineMode;

    private static NetworkManagerWiz instance;

    private void Awake()
    {
        instance = this;
    }

    public static NetworkManagerWiz Instance()
    {
        return instance;
    }

    public static bool IsInOfflineMode()
    {
        return offlineMode;
    }

    public void JoinGame(string roomName, bool createRoom, bool friendGame, string[] expectedUsers)
    {
        Joined(GameServer.JoinRoom(roomName));
    }

    public void JoinRandomGame(bool createRoom, MatchmakingMode mode)
    {
        Joined(GameServer.JoinRandomRoom());
    }

    private void Joined(string room)
    {
        offlineMode = false;
        MenusManager.Instance().OpenMatchmakingMenu();
    }
}
