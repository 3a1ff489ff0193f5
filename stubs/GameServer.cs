// Stand-in for the game server that NetworkManagerWiz joins rooms through: it grants the room asked for, a random one for a random join.
using System;

public static class GameServer
{
    public static string JoinRoom(string roomName)
    {
        Console.WriteLine("server: joined " + roomName);
        return roomName;
    }

    public static string JoinRandomRoom()
    {
        return JoinRoom("room" + UnityEngine.Random.Range(1000, 10000));
    }
}
