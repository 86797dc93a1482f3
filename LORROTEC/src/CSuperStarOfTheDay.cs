/*
 * Store page for the featured-players offer. It copies header, notes, refresh time and per-card
 * prices from the shared CSuperStarOfTheDayValue into its labels and cards, and it updates a
 * countdown every frame. Whether the offer or a connection-lost panel shows depends on the
 * network, the CGameSettings flag raised when offer data is parsed, and the state machine's
 * current state. While enabled, the page rechecks this every second through a self-rescheduling
 * Invoke, which OnDisable and the close button cancel.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
public class CSuperStarOfTheDay : CUIPage
{
	//=========================================================================
	public UILabel 					m_HeaderText;
	public UILabel 					m_Note1;
	public UILabel 					m_Note2;
	public UILabel 					m_Timer;
	
	// UI 2D sprite cards
	public GameObject 				m_CardGrid;
	
	public List<GameObject> 		m_Cards;
	
	public static CSuperStarOfTheDay Instance;

	string a_strJson;

	/// <summary>
	/// Offer refresh time, parsed in DefaultLogic, that LateUpdate counts down to. Until
	/// DefaultLogic runs it is the default DateTime.
	/// </summary>
	System.DateTime dt;

	public GameObject m_Stod_popup;

	public GameObject m_Warning_popup;

	public GameObject m_ConnectionLost;

	public GameObject m_successfullPopUp;

	public GameObject Timer;
	public GameObject BuySilverBtn;
	public override void Initialize()
	{
		base.Initialize();
        Instance = this;
        // Offer content is filled only when the device is online and parsed data exists. Otherwise
        // only the warning popup is hidden.
        if (Singleton<NetworkManager>.Instance.IsOnline && CGameSettings.isSuperStarOfTheDayValues)
        {
            StartCoroutine(DefaultLogic());
            m_Warning_popup.SetActive(false);
            m_Stod_popup.SetActive(true);
        }
        else
		{
			m_Warning_popup.SetActive(false);
		}
		if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE) 
		{
			m_successfullPopUp.SetActive (false);
		}
		// Started in both branches so the connection-lost panel is set even when no offer was
		// loaded.
		StartCoroutine (ConnectionLost ());
	}

	IEnumerator ConnectionLost()
	{
		// Waits one frame at a time, because this can start before the state machine exists.
		while (CGameFSM.Instance == null) 
		{
			yield return null;
		}

		// In the store, a missing network or missing data shows the panel and ends the check.
		if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.STORE_STATE)
		{
			if (!Singleton<NetworkManager>.Instance.IsOnline || !CGameSettings.isSuperStarOfTheDayValues) 
			{
				m_ConnectionLost.SetActive (true);
				yield break;
			}
		}
		if(CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.STORE_STATE)
		{
			m_ConnectionLost.SetActive (false);
			// An empty header means DefaultLogic has not filled the labels yet, so the panel stays
			// visible.
			if (string.IsNullOrEmpty (m_HeaderText.text)) 
			{
				m_ConnectionLost.SetActive (true);
			}
		}

	}

	void CheckIfConnectionLost()
	{
		// Calling OnEnable again restarts the check and schedules the next call, so this repeats
		// every second until CancelInvoke.
		OnEnable ();
	}


	void OnEnable()
	{
		StartCoroutine (ConnectionLost ());
		Invoke ("CheckIfConnectionLost" ,1.0f);
		if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.STORE_STATE) 
		{
			if (!Singleton<NetworkManager>.Instance.IsOnline || !CGameSettings.isSuperStarOfTheDayValues) 
			{
				StartCoroutine(DefaultLogic ());
			}
		}
	}


	void OnDisable()
	{
		StopCoroutine (ConnectionLost ());
		CancelInvoke ("CheckIfConnectionLost");
	}

	protected override void OnStart()
	{
		base.OnStart();
	}

	IEnumerator DefaultLogic()
	{
		// Polls once per frame until the shared data has a header. The default Instance has null
		// texts, so this waits until parsed data replaces it.
		while ( CSuperStarOfTheDayValue.Instance.HeaderText == null)
		{
			yield return null;
		}
        m_HeaderText.text = CSuperStarOfTheDayValue.Instance.HeaderText.ToUpper();
		m_Note1.text      = CSuperStarOfTheDayValue.Instance.SubHeaderText;
		m_Note2.text      = CSuperStarOfTheDayValue.Instance.DisclaimerText;
		dt                = DateTime.Parse(CSuperStarOfTheDayValue.Instance.RefreshTime);
		// Level for the next card. An unrecognised tier keeps the previous card's level, or 1 for
		// the first card; for example, tiers gold then an unknown tier both give 6.
		int lvl = 1;

		// m_Cards is indexed in step with CardsDetails, so it needs at least as many entries as
		// the offer has players.
		for(int i = 0; i < CSuperStarOfTheDayValue.Instance.CardsDetails.Count; i++)
		{
			CSuperStarOfTheDayCards card = m_Cards[i].GetComponent<CSuperStarOfTheDayCards>();
			if(CSuperStarOfTheDayValue.Instance.CardsDetails[i].tier.ToLower() == "legendary")
			{
				lvl = 12;
			}
			else if(CSuperStarOfTheDayValue.Instance.CardsDetails[i].tier.ToLower() == "platinum")
			{
				lvl = 9;
			}
			else if(CSuperStarOfTheDayValue.Instance.CardsDetails[i].tier.ToLower() == "gold")
			{
				lvl = 6;
			}
			else if(CSuperStarOfTheDayValue.Instance.CardsDetails[i].tier.ToLower() == "silver")
			{
				lvl = 3;
			}
			else if(CSuperStarOfTheDayValue.Instance.CardsDetails[i].tier.ToLower() == "bronze")
			{
				lvl = 0;
			}
			card.SetDataToCard(Singleton<CUserInventory>.Instance.GetNewPlayerDataFromID(CSuperStarOfTheDayValue.Instance.CardsDetails[i].playerId, lvl));
			// A discount of zero or less means only the original price shows. For example,
			// original 500 with discount 350 shows a struck-through 500 and a current price of
			// 350.
			if(CSuperStarOfTheDayValue.Instance.CardsDetails[i].discountPrice <= 0)
			{
				card.m_discountObj.SetActive(false);
				card.m_CurrentPrice.text = CSuperStarOfTheDayValue.Instance.CardsDetails[i].originalPrice.ToString();
			}
			else
			{
				card.m_discountObj.SetActive(true);
				card.m_OldPrice.text = "[s]" + CSuperStarOfTheDayValue.Instance.CardsDetails[i].originalPrice.ToString () + "[/s]";
				card.m_CurrentPrice.text = CSuperStarOfTheDayValue.Instance.CardsDetails[i].discountPrice.ToString();
			}
		}

	}

	protected override void OnStop()
	{
		base.OnStop();
	}

	public void OnCloseButtonClicked()
	{
		CancelInvoke ("CheckIfConnectionLost");
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(EUIPageId.SUPERSTAR_OF_THE_DAY);
		GC.Collect ();
        CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect, 1.0f, 1.0f);
	}

	void LateUpdate()
	{
		bool IstimeCompleted;
		// The leading space is part of the displayed text. The out flag is read right after to
		// decide whether the timer stays visible.
		m_Timer.text = " "+ MBSingleton<CGameTimer>.Instance.GetTimeLeftForSOTD (dt.ToUniversalTime(),out IstimeCompleted);
		// When the flag is false, the timer object is hidden and the buy button moves to world x
		// 0, keeping its y and z.
		if (IstimeCompleted == false) 
		{
			Timer.SetActive (false);
			BuySilverBtn.transform.position = new Vector3 (0, BuySilverBtn.transform.position.y, BuySilverBtn.transform.position.z);
		}
	}

	//=========================================================================
	//=========================================================================
	//=========================================================================
	
	public void OnPopOkButtonClicked(){
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(EUIPageId.SUPERSTAR_OF_THE_DAY);
		m_Warning_popup.SetActive (false);
		m_Stod_popup.SetActive (true);
		GC.Collect ();
		// Store state and the Silver start page are set before MainMenuCallBack, so they are in
		// place when it runs.
		CGameFSM.Instance.m_stateEventCardDeckManagement = CGameState.StateEvents.STORE_STATE;
		CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.Store;
		CGameFSM.Instance.GetStateByTransitionEvent<CStoreState>(CGameState.StateEvents.STORE_STATE).SetDirectlyFor(CStoreState.StartPage.Silver);
		CGameFSM.Instance.MainMenuCallBack();
		
	}

	public void OnPopOkMail()
	{
		m_Warning_popup.SetActive (false);
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(EUIPageId.SUPERSTAR_OF_THE_DAY);
		GC.Collect ();
		// The offer popup is shown again only if the game is still in the store state.
		if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.STORE_STATE)
		{
			m_Stod_popup.SetActive (true);
		}
	}

	public void OksuccessfullPopUp()
	{
		m_successfullPopUp.SetActive (false);
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(EUIPageId.SUPERSTAR_OF_THE_DAY);
		GC.Collect ();
	}

}
