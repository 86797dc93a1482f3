/*
 * Base class for sequenced steps: subclasses override ExecuteStep, and GameModuleHandler gives
 * them the shared CGameModuleHandler singleton.
 */
using UnityEngine;

internal abstract class BaseExecutionStep
{
    public bool m_startNextStepToo;
    public bool m_delayEndByOneFrame;

    protected BaseExecutionStep()
    {}

    public virtual void ExecuteStep()
    {
    }

    public CGameModuleHandler GameModuleHandler
    {
        get
        {
            return CGameModuleHandler.Instance;
        }
    }
}
