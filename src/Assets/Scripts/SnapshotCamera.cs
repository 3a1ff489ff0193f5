/*
 * Calls ProcessSnapshot on the referenced HighScoreSnapshot after each render of this camera.
 */
using UnityEngine;

public class SnapshotCamera : MonoBehaviour
{
    // references
    [SerializeField]
    private HighScoreSnapshot highScoreSnapshot;

    private void OnPostRender()
    {
        this.highScoreSnapshot.ProcessSnapshot();
    }
}
