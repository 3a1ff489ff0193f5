/*
 * Each time this object is enabled, tells the nearest MenuMatchOverMP on it or its parents to give
 * collected coins.
 */
using UnityEngine;

public class AfterMatchCoins : MonoBehaviour
{
    void OnEnable()
    {
        MenuMatchOverMP menu = GetComponentInParent<MenuMatchOverMP>();
        // With no such menu found, enabling does nothing.
        if (menu != null)
        {
            menu.GiveCollectedCoins();
        }
    }
}
