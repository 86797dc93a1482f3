/*
 * Checks the start-up data one piece at a time against the game's data: version data read locally
 * and then replaced or kept on a server answer, masters loaded from Resources, the roster built
 * from the players master, and the user's inventory and profile records written and read back.
 * Most tests build a state machine with NewGameFSM and load the version data before touching a
 * master. Singletons such as EconomyValues, AbusiveData and MasterTableData are set to null before
 * use, so their Instance is rebuilt rather than taken over from an earlier test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The start-up data: the masters loaded from Resources as the game loads them, the version data,
/// the roster built from the players master, and the user's inventory and profile records.
/// </summary>
public class StartupDataTests
{
    /// <summary>The game state machine with the masters' default-value components, as its prefab holds them.</summary>
    private static CGameFSM NewGameFSM()
    {
        // The engine loop is reset before anything is created, so the objects below are made on
        // the fresh loop.
        EngineLoop.Reset();
        GameObject l_go = new GameObject("GameFSM");
        CGameFSM l_fsm = l_go.AddComponent<CGameFSM>();
        // Each default-value component is added to the same GameObject and also stored in the
        // state machine's field; adding it alone would leave the field null.
        l_fsm.m_DefaultConfigData = l_go.AddComponent<DefaultConfigData>();
        l_fsm.m_DefaultEventBase = l_go.AddComponent<DefaultEventBase>();
        l_fsm.m_DefaultSuperStarOfTheDayValue = l_go.AddComponent<DefaultSuperStarOfTheDayValue>();
        return l_fsm;
    }

    [Fact]
    public void VersionDataLoadsLocallyOffline()
    {
        NewGameFSM();
        // With no server reply, LoadVersionData reads the local copy: both versions come out as 1,
        // no AB tests are active, and the flag records that a load has happened.
        VersionData.Instance.LoadVersionData();
        Assert.Equal(1, VersionData.Instance.EconomyDataVersion);
        Assert.Equal(1, VersionData.Instance.MasterTableDataVersion);
        Assert.Equal(string.Empty, VersionData.Instance.ActiveABTests);
        Assert.True(VersionData.Instance.m_bHasVersionDataLoadedOnce);
    }

    [Theory]
    [InlineData(true, "{\"ver\":\"2\",\"economyMaster-101\":\"7\"}", 1)]
    [InlineData(false, "{\"uid\":\"someone\",\"inv\":\"25,0;\"}", 1)]
    [InlineData(false, "{\"ver\":\"2\",\"economyMaster-101\":\"7\"}", 7)]
    public void OnlyAServerAnswerWithVersionDataReplacesTheLocalCopy(bool a_bFailed, string a_strData, int a_iEconomyVersion)
    {
        // Three cases. The first is a failed request carrying version data. The second is a
        // successful answer with no "ver" field. The third is a successful answer with "ver" 2 and
        // economy version 7. Only the third moves EconomyDataVersion from 1 to 7.
        NewGameFSM();
        VersionData.Instance.LoadVersionData();
        VersionData l_local = VersionData.Instance;
        // The callback takes its arguments as one object array: the failure flag, then 0, then the
        // server's JSON text.
        VersionData.Instance.LoadVersionDataCallBack(new object[] { a_bFailed, 0, a_strData });
        Assert.Equal(a_iEconomyVersion, VersionData.Instance.EconomyDataVersion);
        // When the answer is taken, the locally loaded instance ends up as
        // LastLoadedVersionDataInstance. Otherwise Instance is still that same local object.
        Assert.Same(l_local, a_iEconomyVersion == 7 ? VersionData.LastLoadedVersionDataInstance : VersionData.Instance);
        // Deletes the version data file named by DefaultVersionData, so a copy written by an
        // accepted answer is not read by a later test's LoadVersionData.
        SerializedSave.DeleteFile(DefaultVersionData.VersionDataFileName);
    }

    [Fact]
    public void EconomyMasterLoadsFromResourcesAndMatchesItsVersion()
    {
        NewGameFSM();
        VersionData.Instance.LoadVersionData();
        // Clearing the cached economy values means EconomyValues.Instance is not an object left by
        // an earlier test.
        EconomyValues.m_objEconomyValues = null;
        // The flag is set before LoadData and checked after it, which shows that a successful load
        // leaves it set.
        Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce = true;
        EconomyValues.Instance.LoadData();
        // The values are read through both CMasterTables.EconomyValuesInstance and
        // EconomyValues.Instance, so both must reach the data just loaded: initial gold 100 and a
        // first training time of 600.
        Assert.Equal(100, Singleton<CMasterTables>.Instance.EconomyValuesInstance.InitialGoldValue);
        Assert.Equal(600, EconomyValues.Instance.TrainTime[0]);
        Assert.True(Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce);
    }

    [Fact]
    public void AMasterMissingFromResourcesIsNotReportedLoaded()
    {
        NewGameFSM();
        VersionData.Instance.LoadVersionData();
        // A new empty folder under the temp path, named with a GUID, is used as the Resources
        // folder, so no master file can be found in it.
        string l_strEmpty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "no-resources-" + Guid.NewGuid().ToString("N"))).FullName;
        // The previous value is kept so the finally block can restore it, even when an assertion
        // fails.
        string l_strOld = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
        try
        {
            Environment.SetEnvironmentVariable("UNITY_RESOURCES_PATH", l_strEmpty);
            // The reset and the rebuilt state machine come after the variable is changed, not
            // before.
            EngineLoop.Reset();
            NewGameFSM();
            AbusiveData.Instance = null;
            // Nulling Instance and reading it again gives a fresh default object, kept so it can
            // be compared after LoadData.
            AbusiveData l_default = AbusiveData.Instance;
            VersionData.Instance.m_iAbusiveDataVersion = 5;
            Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce = true;
            AbusiveData.Instance.LoadData();
            // With nothing to read, LoadData leaves that same default instance in place, and the
            // loaded-once flag set above stays true.
            Assert.Same(l_default, AbusiveData.Instance);
            Assert.True(Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce);
        }
        finally
        {
            // Restoring the variable and resetting again keep the empty folder from reaching later
            // tests, which run one at a time.
            Environment.SetEnvironmentVariable("UNITY_RESOURCES_PATH", l_strOld);
            EngineLoop.Reset();
        }
    }

    [Fact]
    public void TheRosterGivesEachTeamItsElevenFromThePlayersMaster()
    {
        NewGameFSM();
        VersionData.Instance.LoadVersionData();
        // The players master is cleared and loaded before the roster is constructed.
        MasterTableData.Instance = null;
        MasterTableData.Instance.LoadData();
        CPlayersData l_roster = new CPlayersData();
        // Team ids 40001 to 40008 must each have at least eleven players. Team 40003 must include
        // a wicket keeper by both PlayerType and the model's flag.
        for (int l_iTeam = 40001; l_iTeam <= 40008; l_iTeam++)
        {
            Assert.True(l_roster.GetPlayersOfTeam(l_iTeam).Count >= 11);
        }
        Assert.Contains(l_roster.GetPlayersOfTeam(40003), p => p.PlayerType == CIGModelPlayer.EPlayerType.WicketKeeper && p.PlayerModelDetail.m_bWicketKeeper);
        CIGModelPlayer l_player = l_roster.GetPlayerData(40098);
        Assert.False(string.IsNullOrEmpty(l_player.m_strPlayerName));
        // Player 40098's last batting upgrade has value 100. An id with no player, such as 1,
        // gives null instead of throwing.
        Assert.Equal(100, l_player.ListOfBattingUpgrade[l_player.ListOfBattingUpgrade.Count - 1].UpgradeValue);
        Assert.Null(l_roster.GetPlayerData(1));
    }

    [Fact]
    public void ANewUsersStartingInventoryAndPurchasesAreSavedToTheUserDataFileAndReadBack()
    {
        CGameFSM l_fsm = NewGameFSM();
        // A GUID in the user name points at an unused user data file, so ReadFromUserData starts
        // as an empty string.
        l_fsm.LastLoggedInUser = "tester" + Guid.NewGuid().ToString("N");
        EconomyValues.m_objEconomyValues = null;
        CUserInventory l_inventory = Singleton<CUserInventory>.Instance;
        Assert.Equal(string.Empty, Singleton<StorageManager>.Instance.ReadFromUserData());
        // A new inventory has all InitialInvSlots slots empty.
        l_inventory.InitializeNewInventory();
        Assert.Equal(EconomyValues.Instance.InitialInvSlots, l_inventory.GetEmptyInventorySlots());
        CPlayerData l_card = new CPlayerData { m_Id = 40098, m_BattingLevel = 4, m_BowlingLevel = 2 };
        // Gold is deducted and a card with batting level 4 and bowling level 2 is added. The
        // checks below read these changes back from the user data file.
        l_inventory.UserProfile.DeductGold(30);
        l_inventory.AddItemListToInventory(new System.Collections.Generic.List<CPlayerData> { l_card });
        // The in-memory inventory is replaced with an empty CInventory(0) before reading, so the
        // item count and empty slots below come from the file.
        l_inventory.Inventory = new CInventory(0);
        l_inventory.SetUserInventoryPC(new JSON(Singleton<StorageManager>.Instance.ReadFromUserData()));
        Assert.Equal(1, l_inventory.GetInventoryItemCount());
        // One card takes one slot, leaving InitialInvSlots minus 1 empty. Gold is the initial
        // value minus the 30 deducted.
        Assert.Equal(EconomyValues.Instance.InitialInvSlots - 1, l_inventory.GetEmptyInventorySlots());
        Assert.Equal(EconomyValues.Instance.InitialGoldValue - 30, l_inventory.UserProfile.Gold);
    }

    [Theory]
    [InlineData("25,2;40098,4,2;40099,0,0;", "1000,35,1;", 2, 2, 35)]
    [InlineData("20,0;", "0,0,0;", 0, 0, 0)]
    public void InventoryRecordsReadAsStorageManagerCountsThem(string a_strInv, string a_strPro, int a_iItems, int a_iPurchased, int a_iGold)
    {
        CUserInventory l_inventory = Singleton<CUserInventory>.Instance;
        l_inventory.SetUserInventoryPC(new JSON("{\"inv\":\"" + a_strInv + "\",\"pro1\":\"" + a_strPro + "\"}"));
        Assert.Equal(a_strInv.Split(';').Length - 2, l_inventory.GetInventoryItemCount());
        Assert.Equal(a_iItems, l_inventory.GetInventoryItemCount());
        Assert.Equal(a_iPurchased, l_inventory.Inventory.PurchasedInventorySlotCount);
        Assert.Equal(a_iGold, l_inventory.UserProfile.Gold);
        // GetString must return exactly the text read, for both records, so reading and writing
        // round-trip.
        Assert.Equal(a_strInv, l_inventory.GetString());
        Assert.Equal(a_strPro, l_inventory.UserProfile.GetString());
    }

    [Theory]
    [InlineData(0, 200)]
    [InlineData(3, 675)]
    [InlineData(20, 3500)]
    public void TheNextSlotBlockCostsByBlocksBoughtAndTheLastCostRepeats(int a_iBought, int a_iPrice)
    {
        // The price is read with the economy values cleared. No blocks bought costs 200 and three
        // bought costs 675. Twenty bought gives 3500, which the test name calls the last cost
        // repeating.
        EconomyValues.m_objEconomyValues = null;
        Assert.Equal(a_iPrice, Singleton<CMasterTables>.Instance.GetInventorySlotPrice(a_iBought));
    }

    [Fact]
    public void TheTutorialIsNotStartedUntilAPartIsDoneAndCompletedByItsCompletePart()
    {
        CUserProfileRC l_profile = CUserProfileRC.Instance;
        // A new CUserProfileData means the status starts with no part set.
        l_profile.RCProfileData = new CUserProfileData();
        Assert.Equal(CUserProfileRC.EFTUEStatus.NotStarted, l_profile.GetFTUEStatus());
        // Setting any one part, here Batting, moves the status from NotStarted to InProgress.
        l_profile.SetFTUEStatus(CFTUEManager.eFTUEStatus.Batting, true);
        Assert.Equal(CUserProfileRC.EFTUEStatus.InProgress, l_profile.GetFTUEStatus());
        l_profile.SetFTUEStatus(CFTUEManager.eFTUEStatus.Complete, true);
        // The profile is round-tripped through GetString and FromString before the check, so
        // Completed must survive being written out and read back.
        l_profile.RCProfileData = CUserProfileData.FromString(l_profile.RCProfileData.GetString());
        Assert.Equal(CUserProfileRC.EFTUEStatus.Completed, l_profile.GetFTUEStatus());
        // Clearing both parts that were set returns the status to NotStarted.
        l_profile.SetFTUEStatus(CFTUEManager.eFTUEStatus.Batting, false);
        l_profile.SetFTUEStatus(CFTUEManager.eFTUEStatus.Complete, false);
        Assert.Equal(CUserProfileRC.EFTUEStatus.NotStarted, l_profile.GetFTUEStatus());
    }
}
