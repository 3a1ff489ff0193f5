/// <summary>
/// Names the game's menu sounds and its water-splash gameplay sound.
/// </summary>
public enum GameSound
{
    Menu_Forward,
    Menu_Back,
    Menu_Error,
    Menu_TitleSound,
    Menu_DailyPrize,
    Menu_Coin_ChaChing,
    Menu_TrophyAward,
    Menu_Results_First,
    Menu_Results_Regular,
    Gameplay_Water_Splash
}
