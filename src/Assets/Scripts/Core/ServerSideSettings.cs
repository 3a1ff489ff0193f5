using System;

[Serializable]
public class ServerSideSettings
{
    private static ServerSideSettings current = new ServerSideSettings();

    public bool allowTeamBasedModes = true;
    public bool popupAds = true;

    public static ServerSideSettings CurrentSettings()
    {
        return current;
    }

    public bool UsePopupAds()
    {
        return popupAds;
    }
}
