/*
 * Singleton popup. Open sets the message text first and then activates the window, so both
 * references must be assigned before Open is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfirmationWindow : MonoBehaviour
{
    [SerializeField]
    private GameObject window;
    [SerializeField]
    private Text messageText;

    private static ConfirmationWindow instance;

    private void Awake()
    {
        instance = this;
    }

    public static ConfirmationWindow Instance()
    {
        return instance;
    }

    public void Open(string message)
    {
        messageText.text = message;
        window.SetActive(true);
    }
}
