/*
 * Keeps the last FollowPlayer to run Awake in a static field for global lookup.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    private static FollowPlayer instance;

    private void Awake()
    {
        instance = this;
    }

    public static FollowPlayer Instance()
    {
        return instance;
    }
}
