/*
 * Passes each trigger entry on this object to the RagdollSplash on it or a parent, and does
 * nothing if there is none.
 */
using UnityEngine;

public class RagdollSplashTrigger : MonoBehaviour
{
    private RagdollSplash ragdollSplash;

    private void Start ()
    {
        // Looked up once at Start, so a RagdollSplash added to a parent later is not seen.
        ragdollSplash = GetComponentInParent<RagdollSplash>();
    }

    private void OnTriggerEnter (Collider other)
    {
        if (ragdollSplash != null)
        {
            ragdollSplash.OnTriggerEnter(other);
        }
    }
}
