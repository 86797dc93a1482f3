/// <summary>
/// Shared values of the debug set-up.
/// </summary>
public static class DIContext
{
    /// <summary>The log level of the default (least detailed) messages.</summary>
    public static int DC = 0;
}
