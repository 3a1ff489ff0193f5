/*
 * Keeps one snapshot object alive across scene loads and reachable statically; SaveInfo stores the
 * given head, clothing, guns and rank as JSON under "highScoreInfo".
 */
using UnityEngine;

public class HighScoreSnapshot : ShareSnapshot
{
    private static HighScoreSnapshot instance;

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public new static HighScoreSnapshot Instance()
    {
        return instance;
    }

    public void SaveInfo(string headId, string[] baseClothingIds, Clothing.ClothingComboDescriptor[] armor, Gun.GunDescriptor[] guns, int rank)
    {
        ShareSnapshot.ShareInfo info = new ShareSnapshot.ShareInfo();
        info.rank = rank;
        info.headId = headId;
        info.baseClothingIds = baseClothingIds;
        info.armor = armor;
        info.guns = guns;
        PlayerPrefs.SetString("highScoreInfo", JsonUtility.ToJson(info));
        PlayerPrefs.Save();
        // highestRank is a static of ShareSnapshot, so this also changes the rank every
        // ShareSnapshot reads.
        highestRank = rank;
    }
}
