/*
 * Singleton that adds a rare rifle descriptor to the local player's gun list.
 * NetworkedPlayer.myPlayer must be set first.
 */
using UnityEngine;

public class PerkPrompt : MonoBehaviour
{
    private static PerkPrompt instance;

    private void Awake()
    {
        instance = this;
    }

    public static PerkPrompt Instance()
    {
        return instance;
    }

    public void RewardWithBonusGun()
    {
        NetworkedPlayer.myPlayer.guns.Add(new Gun.GunDescriptor { rarity = Rarity.RARE, type = Gun.GunType.RIFLE });
        Debug.Log("Bonus gun given");
    }
}
