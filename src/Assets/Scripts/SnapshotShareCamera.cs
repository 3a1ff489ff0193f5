/*
 * After each render by this camera, has ShareSnapshot read back its render texture.
 */
using UnityEngine;

public class SnapshotShareCamera : MonoBehaviour
{
    // references
    [SerializeField]
    private ShareSnapshot shareSnapshot;

    private void OnPostRender()
    {
        this.shareSnapshot.ProcessSnapshot();
    }
}
