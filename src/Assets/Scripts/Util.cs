/*
 * Holds helpers for rank text such as "2nd" and for putting a whole object tree on one layer.
 */
using UnityEngine;

public static class Util
{
    public static string OrdinalSuffix(int n)
    {
        // 11 to 13 end in "th" whatever their last digit: 112 gives "112th", while 22 gives
        // "22nd".
        if (n % 100 >= 11 && n % 100 <= 13)
        {
            return n + "th";
        }
        switch (n % 10)
        {
            case 1:
                return n + "st";
            case 2:
                return n + "nd";
            case 3:
                return n + "rd";
            default:
                return n + "th";
        }
    }

    public static void SetLayerRecursively(GameObject obj, int layer)
    {
        obj.layer = layer;
        foreach (Transform child in obj.transform)
        {
            SetLayerRecursively(child.gameObject, layer);
        }
    }
}
