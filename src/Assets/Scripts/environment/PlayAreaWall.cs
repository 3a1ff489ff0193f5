/*
 * Play area boundary singleton that offers a horizontal radius test.
 */
using UnityEngine;

public class PlayAreaWall : MonoBehaviour
{
    [SerializeField]
    private float radius = 100f;

    private static PlayAreaWall instance;

    private void Awake()
    {
        instance = this;
    }

    public static PlayAreaWall Instance()
    {
        return instance;
    }

    public bool ArCullTest(Vector3 position)
    {
        // Height is ignored. With the wall at the origin and radius 100, the point (60, 500, 80)
        // is exactly 100 away and passes.
        return Vector2.Distance(new Vector2(position.x, position.z), new Vector2(transform.position.x, transform.position.z)) <= radius;
    }
}
