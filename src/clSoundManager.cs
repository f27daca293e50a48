using UnityEngine;

/// <summary>
/// Plays the sound effects, one AudioSource each, and the music on an AudioSource of its own.
/// Sound and music start on; the settings are not saved.
/// </summary>
public class clSoundManager : MonoBehaviour
{
    /// <summary>
    /// Effect ids: each value equals its clGameDefs cSOUND_ constant and its index in sfxClips.
    /// TURN_A..TURN_C must stay consecutive (clJumper plays TURN_A + 0..2).
    /// </summary>
    public enum eSFXSounds
    {
        CLICK_TAP = clGameDefs.cSOUND_CLICK_TAP,
        GAME_OVER = clGameDefs.cSOUND_GAME_OVER,
        BLOOD_EXPLO = clGameDefs.cSOUND_CRASH,
        RUN = clGameDefs.cSOUND_SNOW_LOOP,
        TURN_A = clGameDefs.cSOUND_TURN_1,
        TURN_B = clGameDefs.cSOUND_TURN_2,
        TURN_C = clGameDefs.cSOUND_TURN_3
    }

    /// <summary>
    /// Indexed by eSFXSounds.
    /// </summary>
    public AudioClip[] sfxClips;

    /// <summary>
    /// Indexed by clGameDefs.cMUSIC_MENU, cMUSIC_GAME and cMUSIC_BOSS.
    /// </summary>
    public AudioClip[] musicClips;

    private AudioSource[] pSfxSources;
    private AudioSource pMusicSource;

    private bool pSoundOn;
    private bool pMusicOn;

    void Awake()
    {
        pSoundOn = true;
        pMusicOn = true;

        pSfxSources = new AudioSource[sfxClips.Length];
        for (int i = 0; i < sfxClips.Length; i++)
        {
            pSfxSources[i] = gameObject.AddComponent<AudioSource>();
            pSfxSources[i].clip = sfxClips[i];
        }
        pMusicSource = gameObject.AddComponent<AudioSource>();
    }

    public void mPlaySound(int aId, bool aLoop = false)
    {
        if (pSoundOn)
        {
            pSfxSources[aId].loop = aLoop;
            pSfxSources[aId].Play();
        }
    }

    public void mPlaySound(eSFXSounds aSound, bool aLoop = false)
    {
        mPlaySound((int)aSound, aLoop);
    }

    public void mStopSound()
    {
        for (int i = 0; i < pSfxSources.Length; i++)
        {
            pSfxSources[i].Stop();
        }
    }

    public void mStopSound(eSFXSounds aSound)
    {
        pSfxSources[(int)aSound].Stop();
    }

    /// <summary>
    /// Pauses or resumes every effect; the music goes on.
    /// </summary>
    public void mPause(bool aPaused)
    {
        for (int i = 0; i < pSfxSources.Length; i++)
        {
            if (aPaused)
            {
                pSfxSources[i].Pause();
            }
            else
            {
                pSfxSources[i].UnPause();
            }
        }
    }

    /// <summary>
    /// Flips the sound setting when aToggle is true; callers read the result back.
    /// </summary>
    public void mSetSoundCapabilities(bool aToggle)
    {
        if (aToggle)
        {
            pSoundOn = !pSoundOn;
        }
    }

    public void mSetMusicCapabilities(bool aToggle)
    {
        if (aToggle)
        {
            pMusicOn = !pMusicOn;
        }
    }

    public bool mGetSoundCapabilities()
    {
        return pSoundOn;
    }

    public bool mGetMusicCapabilities()
    {
        return pMusicOn;
    }

    /// <summary>
    /// Plays music clip aId looped; a clip already playing goes on without a restart.
    /// </summary>
    public void mPlayMusic(int aId)
    {
        if (pMusicOn)
        {
            if (pMusicSource.isPlaying && pMusicSource.clip == musicClips[aId])
            {
                return;
            }
            pMusicSource.clip = musicClips[aId];
            pMusicSource.loop = true;
            pMusicSource.Play();
        }
    }

    public void mStopMusic()
    {
        pMusicSource.Stop();
    }
}
