/*
 * Scales this object uniformly to a radius and adjusts its child LineRenderer so that line width
 * and texture tiling suit that size.
 */
using UnityEngine;

public class SafeAreaLine : MonoBehaviour
{
    [SerializeField]
    public int segments = 36;

    public void SetRadius(float radius)
    {
        if (radius <= 0 )
        {
            transform.localScale = Vector3.zero;
        }
        else
        {
            transform.localScale = Vector3.one * radius;

            // With radius 4, tiling is 8/64 * 4 = 0.5, and the width is 0.8/4 = 0.2, which cancels
            // the scale of 4.
            float tileScale = 8f / 64f * (Mathf.Round(radius));
            float lineWidthScale = 0.8f / radius;

            LineRenderer lineRenderer = GetComponentInChildren<LineRenderer>();

            lineRenderer.sharedMaterial.SetTextureScale("_MainTex", new Vector2(tileScale, 1));

            lineRenderer.endWidth = lineRenderer.startWidth = lineWidthScale;

        }
    }
}
