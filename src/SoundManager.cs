using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sound cues through its audio sources: one for effects, one for background
/// music.
/// </summary>
public class SoundManager : MonoSingleton<SoundManager>
{
    AudioSource m_sourceSE;
    AudioSource m_sourceBGM;
    AudioSource m_sourceEnv;
    Dictionary<AttachedSoundData, AudioClip> m_clips = new Dictionary<AttachedSoundData, AudioClip>();

    void Awake()
    {
        m_sourceSE = gameObject.AddComponent<AudioSource>();
        m_sourceBGM = gameObject.AddComponent<AudioSource>();
        m_sourceBGM.loop = true;
        m_sourceEnv = gameObject.AddComponent<AudioSource>();
        m_sourceEnv.loop = true;
    }

    public AudioSource GetSourceBGM
    {
        get { return m_sourceBGM; }
    }

    /// <summary>
    /// The cue's clip, loaded once from Resources/Sound.
    /// </summary>
    public AudioClip GetAudioClip(AttachedSoundData cue)
    {
        AudioClip clip;
        if (!m_clips.TryGetValue(cue, out clip))
        {
            clip = Resources.Load<AudioClip>("Sound/" + cue);
            m_clips[cue] = clip;
        }
        return clip;
    }

    public void PlaySE(AttachedSoundData cue)
    {
        m_sourceSE.clip = GetAudioClip(cue);
        m_sourceSE.Play();
        Debug.Log("SoundManager: " + cue);
    }

    public void PlayBtnSE(GameObject btn = null)
    {
        PlaySE(AttachedSoundData.UI_BUTTON);
    }

    /// <summary>
    /// Plays the cue's clip once over whatever effect is playing.
    /// </summary>
    public void PlayClip(AttachedSoundData cue)
    {
        m_sourceSE.PlayOneShot(GetAudioClip(cue));
        Debug.Log("SoundManager: " + cue);
    }

    /// <summary>
    /// Loops an ambience clip beside the background music.
    /// </summary>
    public void PlayEnvBGM(AudioClip clip)
    {
        m_sourceEnv.clip = clip;
        m_sourceEnv.Play();
        Debug.Log("SoundManager: ambience " + clip.name);
    }

    public void StopEnvBGM(AudioClip clip)
    {
        if (m_sourceEnv.clip != clip)
            return;
        m_sourceEnv.Stop();
        m_sourceEnv.clip = null;
    }

    /// <summary>
    /// Loops the cue as background music (volume 0 to 1).
    /// </summary>
    public void PlayBGM(AttachedSoundData cue, int volume)
    {
        m_sourceBGM.clip = GetAudioClip(cue);
        m_sourceBGM.volume = volume;
        m_sourceBGM.Play();
        Debug.Log("SoundManager: music " + cue);
    }

    public void StopBGM()
    {
        m_sourceBGM.Stop();
        Debug.Log("SoundManager: music stopped");
    }
}
