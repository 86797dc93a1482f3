/*
 * Holds two steps. One switches the umpire module to a state with a completion callback and then
 * points the camera at the umpire; the other hands its delay to a caller-supplied starter
 * delegate.
 */
using UnityEngine;

internal class UmpireAnimationStep : BaseExecutionStep
{
    public CUmpireState.StateEvents a_StateEvents;
    public CUmpireModuleHandler.UmpireAnimationForStateCompleted aCallBack;
    public UmpireAnimationStep()
    {}

    public override void ExecuteStep()
    {
        base.ExecuteStep();
   

        GameModuleHandler.UmpireModuleHandler.ChangeState(a_StateEvents, aCallBack);

        GameModuleHandler.CameraModuleHandler.SetCameraForUmpire();
    }
}
internal class DelayStep : BaseExecutionStep
{
    public float m_Delay;
    public CoroutineStarter FunctionStarter;

    public delegate void CoroutineStarter(float aDelay);
    public DelayStep()
    {}
    

    public override void ExecuteStep()
    {
        base.ExecuteStep();

        // The step does not wait itself; FunctionStarter must be assigned before ExecuteStep and
        // is called with m_Delay.
        FunctionStarter(m_Delay);
    }

}
