/// <summary>
/// Plain data holder that pairs a music On/Off state with a sound-effects On/Off state. The
/// constructor copies both arguments into public fields, which callers can read or change later.
/// </summary>
public class CSettingsPageData {
    //=========================================================================
    public enum eMusicState
    {
        On,
        Off
    };
    //=========================================================================
    public enum eSFXState
    {
        On,
        Off
    };
    //=========================================================================

    public eMusicState m_MusicState;
    public eSFXState m_SFXState;

    public CSettingsPageData(eMusicState a_CurrentMusicState, eSFXState a_CurrentSFXState)
	{
        m_MusicState = a_CurrentMusicState;
        m_SFXState = a_CurrentSFXState;
	}
}
