/*
 * Turns the striker at the crease for another run. On entry, when the player bats, it faces the
 * end picked by provisional-run parity, then plays the ConsecutiveRun animation and schedules a
 * switch back to the Run state 0.9335 s later. Leaving the state earlier cancels that switch.
 */
using UnityEngine;

/// <summary>
/// Class for CStrikerConsecutiveRunState.
/// </summary>
public class CStrikerConsecutiveRunState : CStrikerState
{
    private Vector3 m_StrikerEndPosition = new Vector3(-2.5f, 0, 10.06f);
    private Vector3 m_NonStrikerEndPosition = new Vector3(-2.5f, 0, -10.06f);

    //--------  Public  --------//
    /// <summary>
    /// Method for Initialize.
    /// </summary>
    public override void Initialize ()
    {
        base.Initialize ();
        m_stateEvent = CStrikerState.StateEvents.ConsecutiveRun;
    }

    /// <summary>
    /// Method for OnEnter.
    /// </summary>
    public override void OnEnter ()
    {
        base.OnEnter ();

        //--------------- Program rotation

        Vector3 vecLookAt = Vector3.zero;
        // Unlike the complete-run state, this handles no cancel flag and no running status; even
        // runs face z = -10.06 and odd runs face z = 10.06.
        if (CGameSettings.IsPlayerBatting)
        {
            //--- Calculate proper direction
            if (Striker.BatsmanModuleHandler.m_ProvisionalRuns % 2 == 0)
            {
                vecLookAt = m_NonStrikerEndPosition;
            }
            else
            {
                vecLookAt = m_StrikerEndPosition;
            }

            Striker.transform.rotation = CUtilities.GetRotationForLookAt(vecLookAt, Striker.transform);
        }

        Striker.PlayAnimation(CAnimationEnums.BatsmanAnimation.ConsecutiveRun, 0, true);

        // Invoke finds the method by its name string, so renaming InvokeRunAgain breaks this call
        // without a compile error.
        Invoke("InvokeRunAgain", (0.9335f));
        
    }

    private void InvokeRunAgain() 
    {
        m_StrikerFSM.TransitionTo(CStrikerState.StateEvents.Run);
    }

    //------------------ Public

    /// <summary>
    /// Method for OnExit.
    /// </summary>
    public override void OnExit ()
    {
        // Drops the pending InvokeRunAgain, so leaving before 0.9335 s does not jump to Run
        // afterwards.
        CancelInvoke("InvokeRunAgain");
        base.OnExit();
    }

}
