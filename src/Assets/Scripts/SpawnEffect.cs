using System;
using UnityEngine;

public class SpawnEffect : MonoBehaviour
{
    // config
    [SerializeField]
    private float ttl;
    [SerializeField]
    private Vector3 velocity;

    // Use this for initialization
    private void Start()
    {
        // A ttl of zero destroys the object at the end of the current frame.
        UnityEngine.Object.Destroy(base.gameObject, this.ttl);
    }

    // Update is called once per frame
    private void Update()
    {
        // Moves velocity units per second, whatever the frame rate.
        base.transform.position += this.velocity * Time.deltaTime;
    }
}
