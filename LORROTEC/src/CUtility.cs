namespace LORROTEC
{
    /// <summary>
    /// Checks used by the in-game states.
    /// </summary>
    public static class CUtility
    {
        /// <summary>Logs the message as an error when the object is null (or a destroyed Unity object).</summary>
        public static void NullAssert(object a_obj, string a_strMessage)
        {
            UnityEngine.Object l_unityObj = a_obj as UnityEngine.Object;
            DebugUtils.Assert(a_obj != null && (l_unityObj is null || l_unityObj != null), a_strMessage);
        }
    }
}
