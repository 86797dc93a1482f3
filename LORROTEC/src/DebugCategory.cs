/// <summary>
/// The area a debug message belongs to; DebugUtils shows it before the message.
/// </summary>
public enum DebugCategory
{
    ALL,
    USER1,
    USER2,
    USER3,
    USER5,
    USER6,
    EVENTS,
}
