/*
 * Audio player kept across scenes. A serialized list maps each GameSound to a clip, and the static
 * helpers find clips by linear search. Positional sounds are attenuated by horizontal distance to
 * the followed player and played on the shared 2D source; when there is no such player, they play
 * as a one-shot at the world position. A second source carries menu music or wind, and
 * StopMenuMusic fades it out in Update. Every static helper except PlayMenuSoundStatic needs Awake
 * to have run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// When several entries share a GameSound, lookups take the first in list order; a sound with
    /// no entry plays nothing.
    /// </summary>
    [Serializable]
    public class GameSoundEntry
    {
        public GameSound gameSound;

        public AudioClip soundClip;
    }

    // references
    [SerializeField]
    private List<SoundManager.GameSoundEntry> soundDict;
    [SerializeField]
    private AudioSource audioSource2D;
    [SerializeField]
    private AudioSource menuMusic;
    [SerializeField]
    private AudioClip music;
    [SerializeField]
    private AudioClip wind;

    // attenuation
    [SerializeField]
    private float attenuationFalloffStart;
    [SerializeField]
    private float attenuationFalloffEnd;
    [SerializeField]
    private AnimationCurve attenuationFalloffCurve;

    private static SoundManager soundManager;

    /// <summary>
    /// Set by StopMenuMusic; cleared by PlayWindLoop or when Update finishes the fade.
    /// </summary>
    private bool fading;

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        SoundManager.soundManager = this;
    }

    // Statics
    public static void PlaySoundAt(GameSound sound, Vector3 pos, float vol = 1f)
    {
        if (vol <= 0f)
        {
            return;
        }
        FollowPlayer followPlayer = FollowPlayer.Instance();
        if (followPlayer != null)
        {
            // The sound loses its position and plays on the 2D source, scaled by distance; e.g.
            // vol 0.8 with attenuation 0.5 plays at 0.4.
            SoundManager.PlaySound2D(sound, SoundManager.soundManager.Attenuate(followPlayer.transform.position, pos) * vol);
            return;
        }
        foreach (SoundManager.GameSoundEntry gameSoundEntry in SoundManager.soundManager.soundDict)
        {
            if (gameSoundEntry.gameSound == sound)
            {
                // PlayClipAtPoint uses a temporary source at pos, so Unity's own 3D rolloff
                // applies here instead of the curve.
                AudioSource.PlayClipAtPoint(gameSoundEntry.soundClip, pos, vol);
                break;
            }
        }
    }

    /// <summary>
    /// Distance is measured on the XZ plane, ignoring height. Below falloff start the result is 1,
    /// and beyond falloff end it is 0. In between, with start 5, end 25 and distance 15,
    /// InverseLerp gives 0.5 and the curve is evaluated at 0.5.
    /// </summary>
    private float Attenuate(Vector3 listenerPos, Vector3 soundPos)
    {
        float distance = Vector2.Distance(new Vector2(listenerPos.x, listenerPos.z), new Vector2(soundPos.x, soundPos.z));
        if (distance < this.attenuationFalloffStart)
        {
            return 1f;
        }
        if (distance > this.attenuationFalloffEnd)
        {
            return 0f;
        }
        return this.attenuationFalloffCurve.Evaluate(Mathf.InverseLerp(this.attenuationFalloffStart, this.attenuationFalloffEnd, distance));
    }

    public void PlayMenuSound(bool forward)
    {
        if (forward)
        {
            SoundManager.PlaySound2D(GameSound.Menu_Forward, 1f);
        }
        else
        {
            SoundManager.PlaySound2D(GameSound.Menu_Back, 1f);
        }
    }

    public void PlayMenuError()
    {
        SoundManager.PlaySound2D(GameSound.Menu_Error, 1f);
    }

    public static void PlayMenuSoundStatic(bool forward)
    {
        if (SoundManager.soundManager != null)
        {
            SoundManager.soundManager.PlayMenuSound(forward);
        }
    }

    public static void PlaySound2D(GameSound sound, float vol = 1f)
    {
        if (vol <= 0f)
        {
            return;
        }
        foreach (SoundManager.GameSoundEntry gameSoundEntry in SoundManager.soundManager.soundDict)
        {
            if (gameSoundEntry.gameSound == sound)
            {
                // Clearing loop means a clip started by PlayLoop2D on this source stops after its
                // current pass.
                SoundManager.soundManager.audioSource2D.loop = false;
                SoundManager.soundManager.audioSource2D.PlayOneShot(gameSoundEntry.soundClip, vol);
                break;
            }
        }
    }

    public static void PlayLoop2D(GameSound sound, float vol = 1f)
    {
        foreach (SoundManager.GameSoundEntry gameSoundEntry in SoundManager.soundManager.soundDict)
        {
            if (gameSoundEntry.gameSound == sound)
            {
                SoundManager.soundManager.audioSource2D.loop = true;
                SoundManager.soundManager.audioSource2D.clip = gameSoundEntry.soundClip;
                // This sets the source volume, which also scales later PlayOneShot calls on the
                // same source until it is changed.
                SoundManager.soundManager.audioSource2D.volume = vol;
                SoundManager.soundManager.audioSource2D.Play();
                break;
            }
        }
    }

    public static void StopSound2D()
    {
        if (SoundManager.soundManager.audioSource2D.isPlaying)
        {
            SoundManager.soundManager.audioSource2D.Stop();
        }
    }

    public static void StopMenuMusic()
    {
        // This only sets the flag; Update then lowers the volume by 1 per second, so a fade from
        // 0.3 takes 0.3 s.
        SoundManager.soundManager.fading = true;
    }

    /// <summary>
    /// Does not clear fading, so a fade already under way continues and stops this music;
    /// PlayWindLoop does clear it.
    /// </summary>
    public static void PlayMenuMusic()
    {
        SoundManager.soundManager.menuMusic.clip = SoundManager.soundManager.music;
        if (!SoundManager.soundManager.menuMusic.isPlaying)
        {
            SoundManager.soundManager.menuMusic.Play();
        }
    }

    public static void PlayWindLoop()
    {
        SoundManager.soundManager.fading = false;
        SoundManager.soundManager.menuMusic.clip = SoundManager.soundManager.wind;
        if (!SoundManager.soundManager.menuMusic.isPlaying)
        {
            SoundManager.soundManager.menuMusic.Play();
        }
    }

    private void Update()
    {
        if (this.fading)
        {
            this.menuMusic.volume -= Time.deltaTime;
            if (this.menuMusic.volume <= 0f)
            {
                this.menuMusic.Stop();
                // The volume is restored to 0.3 after stopping, so the next Play starts at that
                // level instead of silently.
                this.menuMusic.volume = 0.3f;
                this.fading = false;
            }
        }
    }
}
