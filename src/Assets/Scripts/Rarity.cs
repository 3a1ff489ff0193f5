/// <summary>
/// Rarity tiers carried by gun and clothing-combo descriptors.
/// </summary>
public enum Rarity
{
    COMMON,
    UNCOMMON,
    RARE
}
