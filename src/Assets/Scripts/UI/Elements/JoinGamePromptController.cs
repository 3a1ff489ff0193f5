/*
 * Shows one of several mode panels for the join prompt.
 */
using UnityEngine;

public class JoinGamePromptController : MonoBehaviour
{
    public enum DisplayMode
    {
        DEATH
    }

    [SerializeField]
    private GameObject[] modePanels;

    private static JoinGamePromptController instance;

    private void Awake()
    {
        instance = this;
    }

    public static JoinGamePromptController Instance()
    {
        return instance;
    }

    public void SwitchDisplayMode(DisplayMode mode)
    {
        for (int i = 0; i < modePanels.Length; i++)
        {
            // Only the panel whose index equals the enum value stays active. DEATH is 0, so it
            // shows the first panel.
            modePanels[i].SetActive(i == (int)mode);
        }
    }
}
