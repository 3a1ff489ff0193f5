// Stand-in for the game server that NetworkManagerWiz joins rooms through: it grants the room asked for, a random one for a random join,
// and serves its settings from ServerSideSettings.json in the working folder ({} for the defaults without it).
using System;
using System.IO;

public static class GameServer
{
    private const string SettingsFile = "ServerSideSettings.json";

    public static string JoinRoom(string roomName)
    {
        Console.WriteLine("server: joined " + roomName);
        return roomName;
    }

    public static string Settings()
    {
        return File.Exists(SettingsFile) ? File.ReadAllText(SettingsFile) : "{}";
    }

    public static string JoinRandomRoom()
    {
        return JoinRoom("room" + UnityEngine.Random.Range(1000, 10000));
    }
}
