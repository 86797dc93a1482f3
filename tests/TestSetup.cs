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
}
