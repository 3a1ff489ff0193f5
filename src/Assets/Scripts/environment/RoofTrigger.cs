/*
 * Hides a set of roof panel objects while the locally observed player is inside this trigger, and
 * shows them again once that player has left. Enter and exit events raise and lower a shared
 * contact count, so several colliders of that player keep the roof hidden until the last one
 * exits. RegisterRoofPanels fills the panel list from Roof-layer objects inside each child box
 * collider.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoofTrigger : MonoBehaviour
{
    [SerializeField]
    private GameObject[] roofPanels;
    private int contacts;
    private NetworkedPlayer contactPlayer;

    //Handling your current player.
    public void OnTriggerEnter(Collider other)
    {
        // Only colliders that map to the observer player change the count, but every event still
        // reaches the check below.
        if(ColliderDictionaryManager.Instance.TryGet(other, out contactPlayer) && contactPlayer != null && contactPlayer == NetworkedPlayer.observerPlayer)
        {
            contacts++;
        }       
        // Hide runs on the step from 0 to 1; a second player collider takes contacts to 2 and does
        // nothing.
        if(contacts == 1)
        {
            Hide();
        }
    }
    //Handling your current player.
    public void OnTriggerExit(Collider other)
    {
        if(ColliderDictionaryManager.Instance.TryGet(other, out contactPlayer) && contactPlayer != null && contactPlayer == NetworkedPlayer.observerPlayer)
        {
            contacts--;
        }
        if(contacts <= 0)
        {
            // The count is clamped at zero before showing, so extra exits cannot push it negative.
            contacts = 0;
            Show();
        }
    }

    private void Show()
    {
        for (int i = 0; i < roofPanels.Length; i++)
        {
            roofPanels[i].gameObject.SetActive(true);
        }
    }
    private void Hide()
    {
        for (int i = 0; i < roofPanels.Length; i++)
        {
            roofPanels[i].gameObject.SetActive(false);
        }
    }

    public void RegisterRoofPanels()
    {
        Debug.LogFormat("Registering roof panels");
        List<GameObject> panels = new List<GameObject>();

        BoxCollider[] boxColliders = GetComponentsInChildren<BoxCollider>();

        for (int i = 0; i < boxColliders.Length; i++)
        {
            // OverlapBox expects half-extents, hence size / 2, and this query includes triggers on
            // the Roof layer.
            Collider[] cols = Physics.OverlapBox(transform.TransformPoint(boxColliders[i].center), boxColliders[i].size / 2f, transform.rotation, (1 << LayerMask.NameToLayer("Roof")), QueryTriggerInteraction.Collide);
            for (int c = 0; c < cols.Length; c++)
            {
                // Panels hit by more than one box are listed once.
                if (!panels.Contains(cols[c].gameObject))
                {
                    panels.Add(cols[c].gameObject);
                    Debug.LogFormat("Adding {0}", cols[c].gameObject.name);
                }
            }
        }
        Debug.LogFormat("Found {0} roof panels", panels.Count);

        roofPanels = panels.ToArray();
    }
}
