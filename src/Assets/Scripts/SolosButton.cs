/*
 * When the server settings disallow team modes, this button clicks itself on enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class SolosButton : MonoBehaviour
{
    private void OnEnable()
    {
        if (!ServerSideSettings.CurrentSettings().allowTeamBasedModes)
        {
            base.GetComponent<Button>().onClick.Invoke();
        }
    }
}
