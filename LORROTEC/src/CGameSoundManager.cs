using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sound effects, background music and commentary, as the player's settings
/// allow. Nothing is heard in this build: it keeps which loops and music are playing and the last
/// effect and commentary line played.
/// </summary>
public class CGameSoundManager : MBSingleton<CGameSoundManager>
{
    public enum CommentaryType
    {
        bowled, freehit, wideball, lbw, runout, noball, byerun, hattrick, cheerleader,
        onerun, tworun, treerun, teamhalfcentury, teamcentury, teamdoublecentury, teamtripelcentury,
        halfcentury, century, doublecentury, batsmenentry, fieldersenrty, six, four,
    }

    /// <summary>Commentary languages; the saved setting is the value, 0 English and 1 Hindi.</summary>
    public enum LanguageType
    {
        English,
        Hindi,
    }

    /// <summary>Sound effects (and commentary) are on.</summary>
    public bool m_PlaySound = true;
    /// <summary>Background music is on.</summary>
    public bool m_PlayMusic = true;
    /// <summary>The commentary language.</summary>
    public LanguageType m_LanguageType;

    private readonly HashSet<SoundType> m_setLoops = new HashSet<SoundType>();
    private bool m_bMusicStarted;
    private bool m_bMusicMuted;

    /// <summary>The last sound effect played, or None.</summary>
    public SoundType LastSound { get; private set; }

    /// <summary>The last commentary line played, as language/line, or empty.</summary>
    public string LastCommentary { get; private set; } = string.Empty;

    /// <summary>Whether the background music is playing.</summary>
    public bool IsMusicPlaying
    {
        get { return m_bMusicStarted && !m_bMusicMuted; }
    }

    /// <summary>The sound manager, made the first time it is asked for; it starts from the saved settings.</summary>
    public static CGameSoundManager GetSoundManagerInstance()
    {
        return Instance;
    }

    protected override void Awake()
    {
        base.Awake();
        m_PlaySound = CGameSettings.GetSFX();
        m_PlayMusic = CGameSettings.GetMusic();
        m_LanguageType = (LanguageType)CGameSettings.GetCommentryLanguage();
    }

    /// <summary>Plays the effect at normal pitch and volume.</summary>
    public void PlaySound(SoundType a_sound)
    {
        PlaySound(a_sound, 1f, 1f);
    }

    /// <summary>Plays the effect from the given point.</summary>
    public void PlaySound(SoundType a_sound, Vector3 a_AudioSourcePos)
    {
        PlaySound(a_sound, 1f, 1f);
    }

    /// <summary>Plays the effect at the given pitch and volume, if effects are on; a loop plays until stopped.</summary>
    public void PlaySound(SoundType a_sound, float a_fPitch, float a_fVolume)
    {
        if (!m_PlaySound || a_sound == SoundType.None)
        {
            return;
        }
        LastSound = a_sound;
        if (a_sound.ToString().EndsWith("_lp"))
        {
            m_setLoops.Add(a_sound);
        }
    }

    /// <summary>Stops the effect if it is playing.</summary>
    public void StopSound(SoundType a_sound)
    {
        m_setLoops.Remove(a_sound);
    }

    /// <summary>Whether the looping effect is playing.</summary>
    public bool IsPlaying(SoundType a_sound)
    {
        return m_setLoops.Contains(a_sound);
    }

    /// <summary>Starts the background music if music is on, and stops it if music is off.</summary>
    public void PlayBackgroundMusic()
    {
        m_bMusicStarted = m_PlayMusic;
        m_bMusicMuted = false;
    }

    /// <summary>Stops the background music.</summary>
    public void StopBackgroundMusic()
    {
        m_bMusicStarted = false;
    }

    /// <summary>Mutes or unmutes the background music to follow the music setting.</summary>
    public void ToggleMusic()
    {
        m_bMusicMuted = !m_PlayMusic;
    }

    /// <summary>Plays the commentary line in the chosen language, if sound is on.</summary>
    public void PlayCommentary(CommentaryType a_line)
    {
        if (m_PlaySound)
        {
            LastCommentary = m_LanguageType + "/" + a_line;
        }
    }
}
