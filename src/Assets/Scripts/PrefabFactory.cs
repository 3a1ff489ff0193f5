/*
 * Builds bare clothing objects from ids and hands out one tinted copy of a material per colour,
 * reached through the last instance to wake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PrefabFactory : MonoBehaviour
{
    private readonly Dictionary<Color, Material> skinMaterials = new Dictionary<Color, Material>();

    private static PrefabFactory instance;

    private void Awake()
    {
        instance = this;
    }

    public static PrefabFactory Instance()
    {
        return instance;
    }

    public GameObject CreateClothingPrefab(string clothingId)
    {
        GameObject prefab = new GameObject(clothingId);
        Clothing clothing = prefab.AddComponent<Clothing>();
        // The slot comes from the text before the first underscore, matched case-insensitively:
        // "shirt_7" gives SHIRT, and an unknown prefix leaves the default, HAT.
        Enum.TryParse(clothingId.Split('_')[0], true, out clothing.type);
        return prefab;
    }

    public Material SkinMaterial(Color color, Material material)
    {
        Material skin;
        if (!skinMaterials.TryGetValue(color, out skin))
        {
            skin = new Material(material);
            skin.color = color;
            skinMaterials[color] = skin;
        }
        return skin;
    }
}
