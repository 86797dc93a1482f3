using System;
using System.Collections.Generic;

/// <summary>
/// Game-wide events: listeners register a handler for an event and hear it each time it is raised.
/// </summary>
public class EventManager
{
    /// <summary>The events that can be raised.</summary>
    public enum eGameEvents
    {
        NetworkConnectionGained,
        NetworkConnectionLost,
    }

    private readonly Dictionary<eGameEvents, Action<object[]>> m_dicHandlers = new Dictionary<eGameEvents, Action<object[]>>();

    /// <summary>Adds a handler for the event.</summary>
    public void RegisterEvent(eGameEvents a_eEvent, Action<object[]> a_handler)
    {
        Action<object[]> l_handlers;
        m_dicHandlers.TryGetValue(a_eEvent, out l_handlers);
        m_dicHandlers[a_eEvent] = l_handlers + a_handler;
    }

    /// <summary>Removes a handler added by RegisterEvent; one not registered is ignored.</summary>
    public void DeRegisterEvent(eGameEvents a_eEvent, Action<object[]> a_handler)
    {
        Action<object[]> l_handlers;
        if (m_dicHandlers.TryGetValue(a_eEvent, out l_handlers))
        {
            m_dicHandlers[a_eEvent] = l_handlers - a_handler;
        }
    }

    /// <summary>Calls every handler registered for the event with the given arguments.</summary>
    public void TriggerEvent(eGameEvents a_eEvent, params object[] a_args)
    {
        Action<object[]> l_handlers;
        if (m_dicHandlers.TryGetValue(a_eEvent, out l_handlers) && l_handlers != null)
        {
            l_handlers(a_args);
        }
    }
}
