using UnityEngine;

/// <summary>
/// The game's logging: messages go to Unity's console, tagged with their category and level.
/// A failed assertion is logged as an error and the game goes on, as Unity's Debug.Assert does.
/// </summary>
public static class DebugUtils
{
    /// <summary>Logs a message; the level says how detailed it is, the category which area it is from.</summary>
    public static void Log(object a_objMessage, int a_iLevel = 0, DebugCategory a_eCategory = DebugCategory.ALL)
    {
        Debug.Log("[" + a_eCategory + ":" + a_iLevel + "] " + a_objMessage);
    }

    /// <summary>Logs a warning.</summary>
    public static void Warning(string a_strMessage)
    {
        Debug.LogWarning(a_strMessage);
    }

    /// <summary>Logs an error.</summary>
    public static void Error(string a_strMessage)
    {
        Debug.LogError(a_strMessage);
    }

    /// <summary>Logs an error; the same as Error.</summary>
    public static void LogError(string a_strMessage)
    {
        Error(a_strMessage);
    }

    /// <summary>Logs the message as an error when the condition is false.</summary>
    public static void Assert(bool a_bCondition, string a_strMessage)
    {
        if (!a_bCondition)
        {
            Error("Assertion failed: " + a_strMessage);
        }
    }
}
