/*
 * Describes a gun by rarity and type in a serializable descriptor; CreateFromDescriptor builds a
 * bare gun object named rarity_type, so the default descriptor gives "COMMON_PISTOL".
 */
using System;
using UnityEngine;

public class Gun : MonoBehaviour
{
    public enum GunType
    {
        PISTOL,
        RIFLE,
        SHOTGUN,
        GRENADE
    }

    [Serializable]
    public class GunDescriptor
    {
        public Rarity rarity;
        public GunType type;
    }

    public static GunDescriptor DefaultDescriptor()
    {
        return new GunDescriptor { rarity = Rarity.COMMON, type = GunType.PISTOL };
    }

    public static Gun CreateFromDescriptor(GunDescriptor descriptor)
    {
        return new GameObject(descriptor.rarity + "_" + descriptor.type).AddComponent<Gun>();
    }
}
