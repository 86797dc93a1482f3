/*
 * Holds one team's side of a match: identity, batting state, score totals, current striker,
 * non-striker and bowler IDs, and a list of CTeamDataVO entries. Players in that list are found by
 * their model player's m_iID. A found entry can be returned, or its name, body, batting, bowling,
 * fielding and tier data can be pushed into an in-game CIGPlayer, which is then built as batsman,
 * fielder or wicket keeper in the team's dress. SetBattingIndex and SetBowlingIndex number players
 * in call order from two shared counters. setMactData turns this instance into a copy of another,
 * including those counters and fresh player entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class CMatchDataVO
{
    public int m_TeamId;
    public string m_TeamFullName;
    public string m_TeamName;
    public bool m_bIsBatting;
    public int m_BallsBowled;
    public int m_TotalScore;
    public float m_CurrentRunRate;
    public float m_RequiredRunRate;
    public int m_CurrentStrikerId;
    public int m_CurrentNonStrikerId;
    /// <summary>
    /// Unlike the striker and non-striker IDs, which start at 0, this one starts at -1.
    /// </summary>
    public int m_CurrentBowlerId = -1;
    public int m_TotalWickets;
    public int m_TotalExtras;
    public List<CTeamDataVO> m_TeamData;
    public string m_strDressName;

    public string m_FOW = string.Empty;
    public int m_TeamOverAllStrength;
    /// <summary>
    /// These hold the next batting and bowling order numbers that SetBattingIndex and
    /// SetBowlingIndex hand out. Both start at 0, so the first player numbered in each order gets
    /// 0.
    /// </summary>
    public int lastBattingIndex;
    public int lastBowlingIndex;

    /// <summary>
    /// Both review counts start at 1, and in this class only setMactData sets them, copying them
    /// from its source.
    /// </summary>
    public int BattingReview = 1;
    public int BowlingReview = 1;

    public int CurrentStrikerId
    {
        get { return m_CurrentStrikerId; }
        set
        {
            m_CurrentStrikerId = value;
        }
    }

    public int CurrentNonStrikerId
    {
        get { return m_CurrentNonStrikerId; }
        set
        {
            m_CurrentNonStrikerId = value;
        }
    }


    /// <summary>
    /// Every entry whose player ID matches gets the current lastBattingIndex, and the counter then
    /// advances on every call, matched or not. Example: with the counter at 2, SetBattingIndex(7)
    /// gives player 7's entry index 2 and leaves the counter at 3. A later call for an ID not in
    /// the list still moves the counter to 4.
    /// </summary>
    public void SetBattingIndex(int batsmanID)
    {
        foreach (var item in m_TeamData)
        {
            if (item.ModelPlayer.m_iID == batsmanID)
                item.m_BattingIndex = lastBattingIndex;
        }
        lastBattingIndex++;
    }

    /// <summary>
    /// Bowling uses the same scheme: matching entries take lastBowlingIndex, and then that counter
    /// goes up by one.
    /// </summary>
    public void SetBowlingIndex(int bowlerID)
    {
        foreach (var item in m_TeamData)
        {
            if (item.ModelPlayer.m_iID == bowlerID)
                item.m_BowlingIndex = lastBowlingIndex;
        }
        lastBowlingIndex++;
    }

    public void setDataFromLS(CIPLMatchData data)
    {
    }

    /// <summary>
    /// Copies each listed value from data into this instance. The striker IDs go through their
    /// properties, which write the same backing fields.
    /// </summary>
    public void setMactData(CMatchDataVO data)
    {
        m_TeamId = data.m_TeamId;
        m_TeamFullName = data.m_TeamFullName;
        m_TeamName = data.m_TeamName;
        m_bIsBatting = data.m_bIsBatting;
        m_BallsBowled = data.m_BallsBowled;
        m_TotalScore = data.m_TotalScore;
        m_CurrentRunRate = data.m_CurrentRunRate;
        m_RequiredRunRate = data.m_RequiredRunRate;
        CurrentStrikerId = data.CurrentStrikerId;
        CurrentNonStrikerId = data.CurrentNonStrikerId;
        m_CurrentBowlerId = data.m_CurrentBowlerId;
        m_TotalWickets = data.m_TotalWickets;
        m_TotalExtras = data.m_TotalExtras;
        // The list is built from new CTeamDataVO entries, each filled by CTeamDataVO.setData.
        // Adding, removing or editing entries here therefore leaves data's list alone.
        // data.m_TeamData must not be null for the loop below.
        m_TeamData = new List<CTeamDataVO>();
        foreach(CTeamDataVO data1 in data.m_TeamData)
        {
            CTeamDataVO teamData = new CTeamDataVO();
            teamData.setData(data1);
            m_TeamData.Add(teamData);
        }
        m_strDressName = data.m_strDressName;
        m_FOW = data.m_FOW;

        // Copying the counters lets this copy continue numbering where data left off instead of
        // restarting at 0.
        lastBattingIndex = data.lastBattingIndex;
        lastBowlingIndex = data.lastBowlingIndex;
        
        BattingReview = data.BattingReview;
        BowlingReview = data.BowlingReview;
    }

    /// <summary>
    /// Returns the first entry whose model player has ID aID. It returns null when the list is
    /// missing or holds no such entry, and with duplicate IDs the later entries are never returned.
    /// </summary>
    public CTeamDataVO GetPlayerByID(int aID)
    {
        if (m_TeamData != null)
        {
            return m_TeamData.FirstOrDefault(aPlayer => aPlayer.ModelPlayer.m_iID == aID);
        }
        return null;
    }

    void checkForDomesticTeam()
    {
        if (m_TeamId.ToString().Length > 2 && (m_TeamId.ToString().Length > 2 && m_TeamId.ToString().Length <= 4))
        {
            switch (m_TeamId.ToString().Length)
            {
                case 3:
                    break;
                case 4:
                    break;
            }
        }
    }

    /// <summary>
    /// The query runs lazily in the foreach, and every entry with the instance's current ID is
    /// applied in turn. With no match the instance is left untouched and MakeBatsman is not called.
    /// The player data is set first, so the batting tier passed to MakeBatsman is read only after
    /// SetTierData has run on this entry. This overload always passes false as the user-team flag.
    /// </summary>
    public void SetBatsmanData(CIGPlayer a_instance)
    {
        var result = from player in m_TeamData
                     where player.m_ModelPlayer.m_iID == a_instance.m_IGPlayer.m_iID
                     select player;
        foreach (CTeamDataVO playerData in result)
        {
            a_instance.m_IGPlayer.m_strPlayerName = playerData.ModelPlayer.m_strPlayerName;
            a_instance.m_IGPlayer.m_strPlayerDisplayName = playerData.ModelPlayer.m_strPlayerDisplayName;
            a_instance.IGPlayer.SetBodyEnums(playerData.ModelPlayer.PlayerModelDetail);
            a_instance.IGPlayer.SetBatsmanData(playerData.ModelPlayer.PlayerBatting);
            a_instance.IGPlayer.SetBowlingData(playerData.ModelPlayer.PlayerBowling);
            a_instance.IGPlayer.SetFieldingData(playerData.ModelPlayer.PlayerFielding);
            a_instance.IGPlayer.SetTierData(playerData.ModelPlayer);
            a_instance.MakeBatsman(m_strDressName, a_instance.IGPlayer.m_eBattingTier, false);
        }
    }

    /// <summary>
    /// Works like the one-argument overload, but passes a_bUserteam to MakeBatsman. It also writes
    /// the matched ID back, which leaves the ID unchanged because entries are selected by that very
    /// ID.
    /// </summary>
    public void SetBatsmanData(CIGPlayer a_instance, bool a_bUserteam)
    {
        var result = from player in m_TeamData
                     where player.m_ModelPlayer.m_iID == a_instance.m_IGPlayer.m_iID
                     select player;
        foreach (CTeamDataVO playerData in result)
        {
            {
                a_instance.m_IGPlayer.m_iID = playerData.ModelPlayer.m_iID;
                a_instance.m_IGPlayer.m_strPlayerName = playerData.ModelPlayer.m_strPlayerName;
                a_instance.m_IGPlayer.m_strPlayerDisplayName = playerData.ModelPlayer.m_strPlayerDisplayName;
                a_instance.IGPlayer.SetBodyEnums(playerData.ModelPlayer.PlayerModelDetail);
                a_instance.IGPlayer.SetBatsmanData(playerData.ModelPlayer.PlayerBatting);
                a_instance.IGPlayer.SetBowlingData(playerData.ModelPlayer.PlayerBowling);
                a_instance.IGPlayer.SetFieldingData(playerData.ModelPlayer.PlayerFielding);
                a_instance.IGPlayer.SetTierData(playerData.ModelPlayer);
                a_instance.MakeBatsman(m_strDressName, a_instance.IGPlayer.m_eBattingTier, a_bUserteam);
            }
        }
    }

    /// <summary>
    /// Fielders are built with the bowling tier rather than the batting tier used for batsmen and
    /// wicket keepers. a_bUserteam is passed on to MakeFielderPlayer.
    /// </summary>
    public void SetFielderData(CIGPlayer a_instance, bool a_bUserteam)
    {
        var result = from player in m_TeamData
                     where player.m_ModelPlayer.m_iID == a_instance.m_IGPlayer.m_iID
                     select player;
        foreach (CTeamDataVO playerData in result)
        {
            a_instance.m_IGPlayer.m_strPlayerName = playerData.ModelPlayer.m_strPlayerName;
            a_instance.m_IGPlayer.m_strPlayerDisplayName = playerData.ModelPlayer.m_strPlayerDisplayName;
            a_instance.IGPlayer.SetBodyEnums(playerData.ModelPlayer.PlayerModelDetail);
            a_instance.IGPlayer.SetBatsmanData(playerData.ModelPlayer.PlayerBatting);
            a_instance.IGPlayer.SetBowlingData(playerData.ModelPlayer.PlayerBowling);
            a_instance.IGPlayer.SetFieldingData(playerData.ModelPlayer.PlayerFielding);
            a_instance.IGPlayer.SetTierData(playerData.ModelPlayer);
            a_instance.MakeFielderPlayer(m_strDressName, a_instance.IGPlayer.m_eBowlingTier, a_bUserteam);
        }
    }

    /// <summary>
    /// Works like the overload above, with the user-team flag fixed to false.
    /// </summary>
    public void SetFielderData(CIGPlayer a_instance)
    {
        var result = from player in m_TeamData
                     where player.m_ModelPlayer.m_iID == a_instance.m_IGPlayer.m_iID
                     select player;
        foreach (CTeamDataVO playerData in result)
        {
            a_instance.m_IGPlayer.m_strPlayerName = playerData.ModelPlayer.m_strPlayerName;
            a_instance.m_IGPlayer.m_strPlayerDisplayName = playerData.ModelPlayer.m_strPlayerDisplayName;
            a_instance.IGPlayer.SetBodyEnums(playerData.ModelPlayer.PlayerModelDetail);
            a_instance.IGPlayer.SetBatsmanData(playerData.ModelPlayer.PlayerBatting);
            a_instance.IGPlayer.SetBowlingData(playerData.ModelPlayer.PlayerBowling);
            a_instance.IGPlayer.SetFieldingData(playerData.ModelPlayer.PlayerFielding);
            a_instance.IGPlayer.SetTierData(playerData.ModelPlayer);
            a_instance.MakeFielderPlayer(m_strDressName, a_instance.IGPlayer.m_eBowlingTier, false);
        }
    }

    /// <summary>
    /// Wicket keepers are built with the batting tier, and this overload passes false as the
    /// user-team flag.
    /// </summary>
    public void SetWicketkeeperData(CIGPlayer a_instance)
    {
        var result = from player in m_TeamData
                     where player.m_ModelPlayer.m_iID == a_instance.m_IGPlayer.m_iID
                     select player;
        foreach (CTeamDataVO playerData in result)
        {
            a_instance.m_IGPlayer.m_strPlayerName = playerData.ModelPlayer.m_strPlayerName;
            a_instance.m_IGPlayer.m_strPlayerDisplayName = playerData.ModelPlayer.m_strPlayerDisplayName;
            a_instance.IGPlayer.SetBodyEnums(playerData.ModelPlayer.PlayerModelDetail);
            a_instance.IGPlayer.SetBatsmanData(playerData.ModelPlayer.PlayerBatting);
            a_instance.IGPlayer.SetBowlingData(playerData.ModelPlayer.PlayerBowling);
            a_instance.IGPlayer.SetFieldingData(playerData.ModelPlayer.PlayerFielding);
            a_instance.IGPlayer.SetTierData(playerData.ModelPlayer);
            a_instance.MakeWicketKeeper(m_strDressName, a_instance.IGPlayer.m_eBattingTier, false);
        }
    }

    /// <summary>
    /// Works like the one-argument overload, with a_bUserTeam passed on to MakeWicketKeeper.
    /// </summary>
    public void SetWicketkeeperData(CIGPlayer a_instance, bool a_bUserTeam)
    {
        var result = from player in m_TeamData
                     where player.m_ModelPlayer.m_iID == a_instance.m_IGPlayer.m_iID
                     select player;
        foreach (CTeamDataVO playerData in result)
        {
            a_instance.m_IGPlayer.m_strPlayerName = playerData.ModelPlayer.m_strPlayerName;
            a_instance.m_IGPlayer.m_strPlayerDisplayName = playerData.ModelPlayer.m_strPlayerDisplayName;
            a_instance.IGPlayer.SetBodyEnums(playerData.ModelPlayer.PlayerModelDetail);
            a_instance.IGPlayer.SetBatsmanData(playerData.ModelPlayer.PlayerBatting);
            a_instance.IGPlayer.SetBowlingData(playerData.ModelPlayer.PlayerBowling);
            a_instance.IGPlayer.SetFieldingData(playerData.ModelPlayer.PlayerFielding);
            a_instance.IGPlayer.SetTierData(playerData.ModelPlayer);

            a_instance.MakeWicketKeeper(m_strDressName, a_instance.IGPlayer.m_eBattingTier, a_bUserTeam);
        }
    }

    /// <summary>
    /// Returns the ID of the first entry whose player type is WicketKeeper. Enumerable.First throws
    /// InvalidOperationException when no entry has that type, so the list must hold a keeper.
    /// </summary>
    public int GetWicketKeeperId()
    {
        return m_TeamData.First(wicketKeeper => wicketKeeper.ModelPlayer.m_PlayerType == CIGModelPlayer.EPlayerType.WicketKeeper).ModelPlayer.m_iID;
    }

    public void setLiveScenario(CInningData data, bool a_userTeam)
    {
    }
    
}
