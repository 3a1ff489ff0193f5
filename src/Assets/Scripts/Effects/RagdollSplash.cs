/*
 * Plays one water splash per object: on first trigger contact with a Water-layer collider it plays
 * a sound, and spawns a three-second effect only if the position passes the play-area cull test.
 */
using UnityEngine;
using Vectrosity;

public class RagdollSplash : MonoBehaviour
{
	[SerializeField]
	private GameObject splashEffect;

    private bool splashed;

	public void OnTriggerEnter (Collider other)
	{
        if (splashed) return;

		//Trigger splash if another trigger is tagged water
		if (other.gameObject.layer == LayerMask.NameToLayer("Water"))
		{
			if (PlayAreaWall.Instance().ArCullTest(transform.position))
			{
				GameObject splash = Instantiate(splashEffect, transform.position, Quaternion.identity);
				Destroy(splash, 3f);
			}
            // Set even when the effect was culled, so later water contacts stay silent.
            splashed = true;
            SoundManager.PlaySoundAt(GameSound.Gameplay_Water_Splash, transform.position);
		}
	}
}
