/*
 * Settings are parsed afresh from the JSON returned by GameServer.Settings on every
 * CurrentSettings call. UsePopupAds reads the popupAds flag.
 */
using System;
using UnityEngine;

[Serializable]
public class ServerSideSettings
{
    public bool allowTeamBasedModes = true;
    public bool popupAds = true;

    public static ServerSideSettings CurrentSettings()
    {
        return JsonUtility.FromJson<ServerSideSettings>(GameServer.Settings());
    }

    public bool UsePopupAds()
    {
        return popupAds;
    }
}
