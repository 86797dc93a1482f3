/*
 * Serializable player save records: a container wraps a list of per-player entries holding an ID
 * plus upgrade, fatigue, spending, ownership and playing-eleven state, and AddData creates that
 * list on first use.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class CKKRPlayerData
{
	public List<CKKRPlayer> m_lstofBELROVANPlayer;

	public void AddData(CKKRPlayer a_player)
	{
		// The parameterless constructor leaves the list null, so the first AddData creates it;
		// duplicate players are appended without any check.
		if(m_lstofBELROVANPlayer == null)
		{
			m_lstofBELROVANPlayer                                 = new List<CKKRPlayer>();
		}

		m_lstofBELROVANPlayer.Add(a_player);
	}
};

[System.Serializable]
public class CKKRPlayer
{
	public int   m_PlayerID;
	public int   m_BattingUpgrade;
	public int   m_BowlingUpgrade;
	public int   m_FieldingUpgrade;
	public int   m_fatigue;
	public string   m_fatigueStartTime;
	public int   m_Moneyspent;
	public bool  m_owned;
	public bool  m_partOfPlayingEleven;
	public int   m_InAppProductID;

	public CKKRPlayer()
	{
	}
	
	public CKKRPlayer(int ID)
	{
		this.m_PlayerID                                             = ID;
	}
};
