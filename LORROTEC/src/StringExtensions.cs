/// <summary>
/// Extension methods on strings.
/// </summary>
public static class StringExtensions
{
    /// <summary>True when the string has at least one character.</summary>
    public static bool IsNotNullOrEmpty(this string a_str)
    {
        return !string.IsNullOrEmpty(a_str);
    }
}
