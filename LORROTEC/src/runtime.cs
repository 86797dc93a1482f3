/*
 * Serializable record of one run tap in a ball: when the run and its cancel were tapped, plus a
 * replay progress state.
 */
using UnityEngine;

[System.Serializable]
public class runtime
{
    public enum runningstate
    {
        None = 0,
        Started = 1,
        Cancelled = 2,
        Completed = 3
    }

    public float m_runclickTime;
    /// <summary>
    /// Zero means no cancel was tapped. Replay cancels only when this is above zero.
    /// </summary>
    public float m_CancelrunclickTime;
    public runningstate runstate;

    public runtime()
    {
        runstate = runningstate.None;
    }

    public runtime(float a_runclickTime)
    {
        m_runclickTime = a_runclickTime;
        m_CancelrunclickTime = 0;
        runstate = runningstate.None;
    }

    public runtime(float a_runclickTime, float a_CancelrunclickTime)
    {
        m_runclickTime = a_runclickTime;
        m_CancelrunclickTime = a_CancelrunclickTime;
        runstate = runningstate.None;
    }
}
