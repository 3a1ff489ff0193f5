/*
 * Base menu that shows and hides its own object. Subclasses override Awake, calling the base
 * version, and may override opening and closing.
 */
using UnityEngine;

public enum MenuType
{
    START,
    CHARACTER,
    FRIENDS,
    MP_MATCH_OVER,
    COUNT
}

public class Menu : MonoBehaviour
{
    public MenuType menuType;

    protected virtual void Awake()
    {
    }

    public virtual void OpenMenu()
    {
        gameObject.SetActive(true);
    }

    public virtual void CloseMenu()
    {
        gameObject.SetActive(false);
    }
}
