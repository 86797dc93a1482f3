/*
 * Builds, on demand, two lookups of match players from the players master: by player id and by
 * team id. Each getter first calls Refresh, which rebuilds both maps only when
 * MasterTableData.Instance is a different object from the one last used. ToModelPlayer turns each
 * master card into a CIGModelPlayer: its names, type, levels, CPlayerModel looks, batting, bowling
 * and fielding stats, and upgrade data. The maps are the only state, and Refresh alone writes
 * them.
 */
using System.Collections.Generic;

/// <summary>
/// The roster of every player the game knows, as match players (CIGModelPlayer), built from the
/// players master (MasterTableData): its cards' names, type, hands, looks, skills, levels and
/// upgrade steps. It is rebuilt whenever the master has been loaded anew.
/// </summary>
public class CPlayersData
{
    /// <summary>
    /// The master object the maps were last built from. It is null until the first build, so the
    /// first getter call always builds, unless MasterTableData.Instance is also null.
    /// </summary>
    private MasterTableData m_objBuiltFrom;
    private readonly Dictionary<int, CIGModelPlayer> m_dicPlayers = new Dictionary<int, CIGModelPlayer>();
    private readonly Dictionary<int, List<CIGModelPlayer>> m_dicTeams = new Dictionary<int, List<CIGModelPlayer>>();

    /// <summary>The player of this id; null when the master has none.</summary>
    public CIGModelPlayer GetPlayerData(int a_iPlayerId)
    {
        Refresh();
        CIGModelPlayer l_player;
        return m_dicPlayers.TryGetValue(a_iPlayerId, out l_player) ? l_player : null;
    }

    /// <summary>The players of this team, in the master's order.</summary>
    public List<CIGModelPlayer> GetPlayersOfTeam(int a_iTeamId)
    {
        Refresh();
        List<CIGModelPlayer> l_lstTeam;
        // Returns a new list on every call, so adding to or removing from it leaves the cached
        // team unchanged. The players in it are still the cached objects. An unknown team gives an
        // empty list, never null.
        return m_dicTeams.TryGetValue(a_iTeamId, out l_lstTeam) ? new List<CIGModelPlayer>(l_lstTeam) : new List<CIGModelPlayer>();
    }

    private void Refresh()
    {
        // Compares by reference, not by content. Changing the same master object in place does not
        // rebuild the maps; only a new MasterTableData.Instance does. While both are null, nothing
        // is built, so the getters return null and empty lists.
        if (ReferenceEquals(m_objBuiltFrom, MasterTableData.Instance))
        {
            return;
        }
        m_objBuiltFrom = MasterTableData.Instance;
        m_dicPlayers.Clear();
        m_dicTeams.Clear();
        // Cards are taken in the master's order, which is the order GetPlayersOfTeam returns. A
        // later card with a repeated id replaces the earlier one in m_dicPlayers, but both cards
        // stay in their team's list.
        foreach (CPlayerData l_card in m_objBuiltFrom.m_PlayerData)
        {
            CIGModelPlayer l_player = ToModelPlayer(l_card);
            m_dicPlayers[l_card.m_Id] = l_player;
            if (!m_dicTeams.ContainsKey(l_card.m_TeamId))
            {
                m_dicTeams[l_card.m_TeamId] = new List<CIGModelPlayer>();
            }
            m_dicTeams[l_card.m_TeamId].Add(l_player);
        }
    }

    private static CIGModelPlayer ToModelPlayer(CPlayerData a_card)
    {
        CIGModelPlayer l_player = new CIGModelPlayer();
        l_player.m_iID = a_card.m_Id;
        l_player.m_strPlayerName = a_card.m_PlayerName;
        l_player.m_strPlayerDisplayName = a_card.m_DisplayName;
        l_player.PlayerType = (CIGModelPlayer.EPlayerType)a_card.m_PlayerType;
        l_player.PlayerBowlerType = (CIGModelPlayer.EBowlerType)a_card.m_PlayerBowlerType;
        // The WC batting and bowling levels start equal to the card's normal levels.
        l_player.m_iPlayerBattingLevel = l_player.m_iPlayerWCBattingLevel = a_card.m_BattingLevel;
        l_player.m_iPlayerBowlingLevel = l_player.m_iPlayerWCBowlingLevel = a_card.m_BowlingLevel;
        l_player.BattingLevelType = l_player.WCBattingLevelType = ToLevel(a_card.m_BattingLevel);
        l_player.BowlingLevelType = l_player.WCBowlingLevelType = ToLevel(a_card.m_BowlingLevel);

        CPlayerModel l_model = l_player.PlayerModelDetail;
        // The card has one hand value, which sets both the batting hand and the bowling hand.
        l_model.BattingHand = l_model.BowlingHand = (CPlayerModel.EPlayerHandness)a_card.m_PlayerHand;
        l_model.m_PlayerHeadType = (CPlayerModel.EPlayerHeads)a_card.m_HeadModel;
        l_model.m_PlayerHairStyle = (CPlayerModel.EPlayerHairStyle)a_card.m_HairModel;
        l_model.m_PlayerBeardStyle = (CPlayerModel.EPlayerBeardStyle)a_card.m_BeardModel;
        l_model.m_PlayerBat = (CPlayerModel.EPlayerBat)a_card.m_BatModel;
        l_model.m_PlayerBody = (CPlayerModel.EPlayerBody)a_card.m_BodyModel;
        l_model.m_PlayerGloves = (CPlayerModel.EPlayerGloves)a_card.m_GlovesModel;
        l_model.m_PlayerPad = (CPlayerModel.EPlayerPad)a_card.m_PadModel;
        l_model.m_PlayerShoe = (CPlayerModel.EPlayerShoe)a_card.m_ShoeModel;
        l_model.m_PlayerLogo = (CPlayerModel.EPlayerLogo)a_card.m_LogoModel;
        l_model.m_PlayerProgression = (CPlayerModel.EPlayerProgression)a_card.m_ProgressionModel;
        l_model.m_PlayerHelmet = (CPlayerModel.EPlayerHelment)a_card.m_HelmetModel;
        l_model.m_PlayerGoggles = (CPlayerModel.EPlayerGoggles)a_card.m_GogglesModel;
        l_model.m_PlayerCap = (CPlayerModel.EPlayerCap)a_card.m_CapModel;
        // The wicket-keeper flag is not read from the card; it is derived from the player type set
        // above.
        l_model.m_bWicketKeeper = l_player.PlayerType == CIGModelPlayer.EPlayerType.WicketKeeper;

        l_player.PlayerBatting = new CPlayerBatting(a_card.m_BattingPower, a_card.m_BattingElevation, a_card.m_BattingAbility, a_card.m_BattingAccuracy);
        l_player.PlayerBowling = new CPlayerBowling(a_card.m_BowlingPower, a_card.m_BowlingAbility, a_card.m_BowlingAccuracy);
        l_player.PlayerFielding = new CPlayerFielding(a_card.m_FieldingRunningSpeed, a_card.m_FieldingDexterity, a_card.m_FieldingThrowing, a_card.m_FieldingCatching);

        l_player.PerUPBat = a_card.PerUPBat;
        l_player.PerUPBowl = a_card.PerUPBowl;
        l_player.PerUPField = a_card.PerUPField;
        l_player.ListOfBattingUpgrade = a_card.ListOfBattingUpgrade;
        l_player.ListOfBowlingUpgrade = a_card.ListOfBowlingUpgrade;
        l_player.ListOfFieldingUpgrade = a_card.ListOfFieldingUpgrade;
        l_player.ListOfShotUnlockUpgrade = a_card.ListOfShotUnlockUpgrade;
        return l_player;
    }

    private static CIGModelPlayer.EPlayerLevel ToLevel(int a_iLevel)
    {
        // Clamps the level into 0 to Level15 before the cast. For example, 20 gives Level15, -3
        // gives the value 0, and 4 passes unchanged.
        return (CIGModelPlayer.EPlayerLevel)System.Math.Min(System.Math.Max(a_iLevel, 0), (int)CIGModelPlayer.EPlayerLevel.Level15);
    }
}
