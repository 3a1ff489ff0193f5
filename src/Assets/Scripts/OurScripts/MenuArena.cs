/*
 * Singleton whose Show and Hide switch its object's active state. Instance returns the last one to
 * run Awake.
 */
using UnityEngine;

public class MenuArena : MonoBehaviour
{
    private static MenuArena instance;

    private void Awake()
    {
        instance = this;
    }

    public static MenuArena Instance()
    {
        return instance;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
