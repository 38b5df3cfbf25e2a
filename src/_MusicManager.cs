/*
 * Plays background music through this object's audio source, always scaled by
 * _GameManager.MUSIC_VOLUME. It starts silent and registers itself in Awake so
 * _GameManager.STARTING can call Play.
 */
using System;

[Serializable]
public class _MusicManager : UnityEngine.MonoBehaviour
{
    
    public virtual void Awake()
    {
        audio.volume = 0;
        _GameManager.musicManager = this;
    }
    
    public virtual System.Collections.IEnumerator FadeOut()
    {
        // Lerp approaches zero without reaching it, so the loop ends near zero and then silences.
        while (audio.volume > 0.01f)
        {
            audio.volume = UnityEngine.Mathf.Lerp(audio.volume, 0, 4 * UnityEngine.Time.deltaTime);
            yield return null;
        }
        audio.volume = 0;
    }
    
    public virtual void Play()
    {
        // Below 0.05 the music counts as silent, for example after FadeOut, so the track restarts
        // from the beginning; otherwise only the volume changes.
        if (audio.volume < 0.05f)
        {
            audio.Stop();
            audio.volume = 1 * _GameManager.MUSIC_VOLUME;
            audio.Play();
        }
        else
        {
            audio.volume = 1 * _GameManager.MUSIC_VOLUME;
        }
    }
    
    /// <summary>
    /// v is relative to MUSIC_VOLUME: 0.5 with 0.7 gives 0.35.
    /// </summary>
    public virtual void SetVolume(float v)
    {
        audio.volume = v * _GameManager.MUSIC_VOLUME;
    }
}
