/*
 * Gives every MeshRenderer under this object, inactive ones included, one shared material so that
 * all pieces render with the same instance.
 */
using System;
using UnityEngine;

public class SkinPart : MonoBehaviour
{
    public Material Colorize(Color color)
    {
        Material material = null;
        foreach (MeshRenderer meshRenderer in base.GetComponentsInChildren<MeshRenderer>(true))
        {
            // Only the first renderer's material is used as the template for the colored skin
            // material, and later renderers reuse the result; with no renderers, null is returned.
            if (material != null)
            {
                UnityEngine.Object.Destroy(meshRenderer.material);
                meshRenderer.sharedMaterial = material;
            }
            else
            {
                material = PrefabFactory.Instance ().SkinMaterial(color, meshRenderer.material);
                UnityEngine.Object.Destroy(meshRenderer.material);
                meshRenderer.sharedMaterial = material;
            }
        }
        return material;
    }

    public void ShareMaterial(Material sharedMaterial)
    {
        foreach (MeshRenderer meshRenderer in base.GetComponentsInChildren<MeshRenderer>(true))
        {
            UnityEngine.Object.Destroy(meshRenderer.material);
            meshRenderer.sharedMaterial = sharedMaterial;
        }
    }

    // private
    private void OnDestroy()
    {
    }
}
