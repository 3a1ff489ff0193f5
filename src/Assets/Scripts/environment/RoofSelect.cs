/*
 * Disables the colliders found on this object and its active children once, at Start.
 */
using UnityEngine;

public class RoofSelect : MonoBehaviour
{
    void Start()
    {
        Collider[] cols = GetComponentsInChildren<Collider>();
        foreach(Collider col in cols)
        {
            col.enabled = false;
        }
    }
}
