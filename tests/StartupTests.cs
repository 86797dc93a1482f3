using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// Start-up through the start program, each run a new process on its own save, as a player
/// launching the game: a first run and a returning player.
/// </summary>
public class StartupTests
{
    /// <summary>Runs the start program for a few frames on the save folder; returns what it printed.</summary>
    private static string RunStart(string a_strSaveDir)
    {
        ProcessStartInfo l_info = new ProcessStartInfo("dotnet", "\"" + typeof(Program).Assembly.Location + "\" 30");
        l_info.RedirectStandardOutput = true;
        l_info.RedirectStandardError = true;
        l_info.Environment["UNITY_PERSISTENT_DATA_PATH"] = a_strSaveDir;
        using (Process l_process = Process.Start(l_info))
        {
            string l_strOutput = l_process.StandardOutput.ReadToEnd();
            l_process.WaitForExit();
            return l_strOutput;
        }
    }

    private static string NewSave()
    {
        string l_strDir = Path.Combine(Path.GetTempPath(), "lorrotec-save-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(l_strDir);
        return l_strDir;
    }

    [Fact]
    public void FreshSaveGoesToTheFirstRun()
    {
        string l_strOutput = RunStart(NewSave());
        Assert.Contains("state FTUE_STARTER_PACK", l_strOutput);
        Assert.DoesNotContain("main menu reached", l_strOutput);
    }

    [Fact]
    public void PlayerWhoPlayedTheTutorialGoesToTheMainMenu()
    {
        Assert.Contains("main menu reached", RunStart(TestSetup.NewReturningPlayerSave()));
    }

    [Fact]
    public void StarterCardsWithoutTheTutorialGoToTheTutorial()
    {
        string l_strDir = NewSave();
        File.WriteAllText(Path.Combine(l_strDir, "UserProfileProCricket_PCUser"), "{\"pro2\":\"0,MyTeam,1,1,0,False;\"}");
        Assert.Contains("state FIRST_INNING_ENTRY_STATE", RunStart(l_strDir));
    }
}
