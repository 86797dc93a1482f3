using UnityEngine;

/// <summary>NGUI page of the running control; its collider takes the run and cancel taps.</summary>
public class CRunningControlPage : CUIPage
{
    public BoxCollider m_Collider;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.RUNNING_CONTROL_PAGE;
    }

    /// <summary>The tap on the control: a run up the pitch.</summary>
    public void OnRunClicked()
    {
        GameFSM.UpRunningControlClicked();
    }

    public void EnableCollider()
    {
        m_Collider.enabled = true;
    }

    public void DisableCollider()
    {
        m_Collider.enabled = false;
    }
}
