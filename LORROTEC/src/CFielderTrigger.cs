/*
 * Trigger component for one side of a fielder. When any collider enters it while the ball FSM's
 * current state has the ThirdProjectile transition event, it reports its configured m_Side to the
 * target fielder through BallInAttemptRegion. Enabling or disabling switches the whole GameObject
 * on or off, not just the collider.
 */
using UnityEngine;

public class CFielderTrigger : MonoBehaviour
{
    /// <summary>
    /// Enum for tells fielder trigger colliding on left or right side
    /// </summary>
    public enum eSide
    {
        None,
        Left,
        Right
    }

    public CFielder 			m_Target;                   //Fielder target information
    public CFielderTrigger.eSide m_Side;                    //Detected collision side
    public CGameModuleHandler GameModuleHandler
    {
        get { return CGameModuleHandler.Instance; }
    }

    public void DisableCollider()
    {
        this.gameObject.SetActive(false);
    }

    public void EnableCollider()
    {
        this.gameObject.SetActive(true);
    }
    void OnTriggerEnter(Collider aCollider)
    {
        // Returns early until the ball FSM and its current state both exist, so entries before the
        // ball is in play are ignored.
        if (GameModuleHandler.BallModuleHandler.BallFSM == null || GameModuleHandler.BallModuleHandler.BallFSM.CurrentState == null)
            return;

        if (GameModuleHandler.BallModuleHandler.BallFSM.CurrentState.TransitionEvent == CBallState.StateEvents.ThirdProjectile)
            m_Target.BallInAttemptRegion(m_Side);
    }
}
