/*
 * Builds master tables from JSON with the game's own constructors, checks the parsed fields, and
 * round-trips an EconomyValues through SerializedSave. The JSON gives most numbers as quoted
 * strings and lists as comma-separated strings, which the constructors turn into numbers and
 * arrays. A MasterTableData entry that is not an object yields no player, and stats absent from a
 * player entry stay at zero. Loading a save that does not exist either keeps the caller's
 * reference or throws, as the last argument chooses.
 */
using Xunit;

/// <summary>
/// Master tables parsed from their JSON through the game's own constructors, and masters kept
/// across runs by SerializedSave.
/// </summary>
public class FrameworkUtilTests
{
    private const string ECONOMY_JSON = @"{
        ""ver"": ""7"",
        ""inAppGold"": ""500,1200,2500"", ""inAppSilver"": ""100,300"",
        ""cardPackCost"": ""50,100,200,400"",
        ""probSilverCardPack"": ""60,30,10,0,0"", ""probGoldCardPack"": ""30,40,25,5,0"",
        ""probPlatinumCardPack"": ""10,30,40,15,5"", ""probLegendaryCardPack"": ""0,10,40,35,15"",
        ""xpPts"": ""0.1096,0.5352"", ""trainTime"": ""10,20,0"", ""devGoldCost"": ""0.5,1.5"",
        ""cardBuyValue"": ""10,20"", ""cardSellValue"": ""5,10"", ""costToTrain"": ""100,200"",
        ""initInvSlots"": 25, ""invSlotCosts"": ""10,20"", ""initGold"": ""300"", ""initDust"": ""40"",
        ""cardPackUnlockLevel"": ""1,5"", ""objReward"": ""10,20"", ""firstEleven"": ""5002,4008""
    }";

    [Fact]
    public void EconomyMasterIsReadFromItsJson()
    {
        EconomyValues l_economy = new EconomyValues(new JSON(ECONOMY_JSON));

        Assert.Equal(7, l_economy.Version);
        Assert.Equal(new[] { 500, 1200, 2500 }, l_economy.InAppGold);
        // The pack type is passed as an int and the matching probability row comes back, here the
        // probGoldCardPack list.
        Assert.Equal(new[] { 30, 40, 25, 5, 0 }, l_economy.ProbabilityForCardPack((int)EPackType.GoldCardPack));
        // Each trainTime value is multiplied by 60 when read: 10 becomes 600, 20 becomes 1200 and
        // 0 stays 0.
        Assert.Equal(new[] { 600, 1200, 0 }, l_economy.TrainTime);
        Assert.Equal(300, l_economy.InitialGoldValue);
        Assert.Equal(new[] { 5002, 4008 }, l_economy.FirstElevenIDS);
    }

    [Fact]
    public void AbusiveNamesAreReadFromTheirJsonList()
    {
        // Here ver is a bare number, unlike the quoted ver of the economy JSON, and it is still
        // read as 3.
        AbusiveData l_abusive = new AbusiveData(new JSON(@"{ ""ver"": 3, ""abuse"": ""idiot,Fool,dumb"" }"));

        Assert.Equal(3, l_abusive.Version);
        Assert.Equal(new[] { "idiot", "Fool", "dumb" }, l_abusive.AbusiveDataArray);
        // The match ignores case, so FOOL matches the entry Fool. It compares whole entries only,
        // so foolish is not abusive.
        Assert.True(l_abusive.IsAbusive("FOOL"));
        Assert.False(l_abusive.IsAbusive("foolish"));
    }

    [Fact]
    public void PlayerStatsMissingFromTheMasterTableStayZero()
    {
        const string l_strPlayer = @"""pid"": ""5002"", ""pn"": ""A. Batsman"", ""pdspn"": ""Batsman"", ""tid"": ""5"",
            ""btaccn"": ""71"", ""ptyp"": ""1"", ""botyp"": ""2"", ""hnd"": ""0"", ""bval"": ""900"",
            ""head"": ""1"", ""hair"": ""2"", ""beard"": ""0"", ""bat"": ""3"", ""body"": ""1"", ""glove"": ""1"", ""pad"": ""1"",
            ""shoe"": ""1"", ""logo"": ""0"", ""pro"": ""0"", ""hel"": ""1"", ""gog"": ""0"", ""cap"": ""0"", ""fhair"": ""2""";
        // The second array entry is a plain string, and Assert.Single below shows it adds no
        // player.
        MasterTableData l_table = new MasterTableData(new JSON(@"{ ""ver"": ""2"", ""MasterTableData"": [ {" + l_strPlayer + @"}, ""not a player"" ] }"));

        CPlayerData l_player = Assert.Single(l_table.m_PlayerData);
        Assert.Equal(5002, l_player.m_Id);
        Assert.Equal("A. Batsman", l_player.m_PlayerName);
        Assert.Equal(71, l_player.m_BattingAccuracy);
        // The entry has no batting power key, so the field keeps 0. The upgrade list comes back
        // empty, not null.
        Assert.Equal(0, l_player.m_BattingPower);
        Assert.Empty(l_player.ListOfBattingUpgrade);
    }

    [Fact]
    public void SavedMasterLoadsBackWithItsPrivateFields()
    {
        SerializedSave.Save("EconomyMaster", new EconomyValues(new JSON(ECONOMY_JSON)));
        EconomyValues l_loaded = null;

        Assert.True(SerializedSave.FileExist("EconomyMaster"));
        SerializedSave.Load("EconomyMaster", ref l_loaded, false);

        Assert.Equal(7, l_loaded.Version);
        Assert.Equal(new[] { 500, 1200, 2500 }, l_loaded.InAppGold);
        Assert.Equal(new[] { 600, 1200, 0 }, l_loaded.TrainTime);
        // The loaded copy still gives the same level for 1000 experience as a default
        // EconomyValues, so the level curve is kept by the save as well.
        Assert.InRange(l_loaded.GetPlayerLevel(1000), 4.35f, 4.45f);
        SerializedSave.DeleteFile("EconomyMaster");
        Assert.False(SerializedSave.FileExist("EconomyMaster"));
    }

    [Fact]
    public void LoadingASaveThatIsNotThereKeepsWhatTheCallerHad()
    {
        AbusiveData l_kept = new AbusiveData();
        AbusiveData l_target = l_kept;

        Assert.False(SerializedSave.FileExist("NoSuchSave"));
        // With false, the absent file leaves the ref untouched. With true, the same call throws
        // FileNotFoundException.
        SerializedSave.Load("NoSuchSave", ref l_target, false);

        Assert.Same(l_kept, l_target);
        Assert.Throws<System.IO.FileNotFoundException>(() => SerializedSave.Load("NoSuchSave", ref l_target, true));
    }
}
