/*
 * Puts the ball in the wicketkeeper's hand. It turns off the projectile, parents the ball to the
 * hand transform with zero local offset and rotation, and turns the collider on. It also hides the
 * running controls, and sends the non-striker back to the crease when the ball can be hit and the
 * batsmen have not started running.
 */
using UnityEngine;

public class CBallWicketKeeperInHandState : CBallState
{
    float m_cumTime = 0;
    float m_TimeToWait = 2f;
    bool m_StateTransited = false;
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.WicketKeeperInHandState;
    }
    public override void OnEnter()
    {
        base.OnEnter();
        GetBall.SetTrailRenderer(false);
        m_StateTransited = false;
        m_cumTime = 0;
        SnapBallToWicketKeeperInHand();

        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.RUNNING_CONTROL_PAGE);
        if (CGameSettings.BallCanBeHit && CGameSettings.m_bBatsmanRunningStarted == false)
        {
            GameFSM.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.ReturnToCrease);
        }

    }
    public void SnapBallToWicketKeeperInHand()
    {
        GetBall.m_projectile.enabled = false;
        GetBall.m_transform.parent = GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.HandTransform;
        GetBall.m_transform.localPosition = Vector3.zero;
        GetBall.m_transform.localRotation = Quaternion.identity;
        GetBall.m_collider.enabled = true;
    }



    public override void OnExit()
    {
        base.OnExit();
    }
}
