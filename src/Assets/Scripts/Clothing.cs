/*
 * Marks an object as clothing for one slot and keeps each slot's chosen id and each unlock in
 * PlayerPrefs, saving after every write; the descriptor classes are serializable so they can be
 * saved as JSON.
 */
using System;
using UnityEngine;

public class Clothing : MonoBehaviour
{
    public enum Type
    {
        HAT,
        MASK,
        SHIRT,
        PANTS,
        SHOES
    }

    [Serializable]
    public class ClothingDescriptor
    {
        public string id;
    }

    [Serializable]
    public class ClothingComboDescriptor
    {
        public Rarity rarity;
        public Clothing.Type type;
        public ClothingDescriptor[] clothingParts;
    }

    public Clothing.Type type;

    public static string SelectedClothingId(Clothing.Type type)
    {
        // The key is built from the enum name, so SHIRT reads "selectedClothing_SHIRT"; an empty
        // result means nothing is chosen.
        return PlayerPrefs.GetString("selectedClothing_" + type, "");
    }

    public static void SelectClothing(Clothing.Type type, string clothingId)
    {
        PlayerPrefs.SetString("selectedClothing_" + type, clothingId);
        PlayerPrefs.Save();
    }

    public static void Unlock(string clothingId)
    {
        PlayerPrefs.SetInt("clothing_" + clothingId, 1);
        PlayerPrefs.Save();
    }

    public void Recycle()
    {
        UnityEngine.Object.Destroy(gameObject);
    }
}
