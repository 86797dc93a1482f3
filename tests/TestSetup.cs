using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The game keeps its state in statics, as Unity games do: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Points the stand-in engine's save folder at a fresh temporary folder before any test runs,
/// so no test reads or writes the player's own saves.
/// </summary>
internal static class TestSetup
{
    [ModuleInitializer]
    internal static void Init()
    {
        string l_strDir = Path.Combine(Path.GetTempPath(), "lorrotec-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(l_strDir);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", l_strDir);
    }

    /// <summary>A new save folder holding a copy of the save of a player who has played the tutorial (start/saves).</summary>
    internal static string NewReturningPlayerSave()
    {
        string l_strDir = Path.Combine(Path.GetTempPath(), "lorrotec-save-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(l_strDir);
        foreach (string l_strFile in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "saves", "tutorial-played")))
        {
            File.Copy(l_strFile, Path.Combine(l_strDir, Path.GetFileName(l_strFile)));
        }
        return l_strDir;
    }
}
