using System;

/// <summary>
/// The starter pack's first page (NGUI): the closed pack, tapped to open it. The state listening
/// is told of the tap.
/// </summary>
public class CFTUEStarterPackTap : CUIPage
{
    private Action m_onTap;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.FTUE_STARTER_PACK_TAP;
    }

    /// <summary>Who is told of the tap.</summary>
    public void SetListener(Action a_onTap)
    {
        m_onTap = a_onTap;
    }

    /// <summary>The pack is tapped.</summary>
    public void OnTapToOpenClicked()
    {
        if (m_onTap != null)
        {
            m_onTap();
        }
    }
}
