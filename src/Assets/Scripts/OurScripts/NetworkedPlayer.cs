/*
 * Player component holding clothing and gun descriptors. Awake registers every collider under the
 * player in a shared map from collider to player. When the local player is destroyed, its
 * descriptors are copied into statics so they outlive the object.
 */
using System.Collections.Generic;
using UnityEngine;

public class NetworkedPlayer : MonoBehaviour
{
    public static NetworkedPlayer myPlayer;
    public static NetworkedPlayer observerPlayer;
    public static Clothing.ClothingComboDescriptor[] myClothingDescriptors;
    public static Gun.GunDescriptor[] myGunDescriptors;

    public bool hasSpawned;
    public Clothing.ClothingComboDescriptor[] clothing = new Clothing.ClothingComboDescriptor[0];
    public List<Gun.GunDescriptor> guns = new List<Gun.GunDescriptor>();

    private void Awake()
    {
        // Passing true includes inactive children, so colliders on hidden parts also resolve to
        // this player.
        foreach (Collider col in GetComponentsInChildren<Collider>(true))
        {
            ColliderDictionaryManager.Instance.Add(col, this);
        }
    }

    private void OnDestroy()
    {
        if (this == myPlayer)
        {
            // The gun array is a fresh copy made by ToArray, while the clothing array is the same
            // reference the player held.
            myClothingDescriptors = ClothingDescriptors();
            myGunDescriptors = GunDescriptors();
        }
    }

    public Clothing.ClothingComboDescriptor[] ClothingDescriptors()
    {
        return clothing;
    }

    public Gun.GunDescriptor[] GunDescriptors()
    {
        return guns.ToArray();
    }
}

/// <summary>
/// Process-wide map from collider to owning player. Add overwrites an existing key, so a collider
/// belongs to the last player that registered it.
/// </summary>
public class ColliderDictionaryManager
{
    private static readonly ColliderDictionaryManager instance = new ColliderDictionaryManager();

    private readonly Dictionary<Collider, NetworkedPlayer> players = new Dictionary<Collider, NetworkedPlayer>();

    public static ColliderDictionaryManager Instance
    {
        get { return instance; }
    }

    public void Add(Collider col, NetworkedPlayer player)
    {
        players[col] = player;
    }

    public bool TryGet(Collider col, out NetworkedPlayer player)
    {
        // Returns false, with player set to null, for a collider no player registered.
        return players.TryGetValue(col, out player);
    }
}
