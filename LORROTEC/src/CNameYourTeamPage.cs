/*
 * Team logo selection page. LoadLogos clones one grid cell per EnumTeamLogos value, then
 * UpdateCountryTeamData gives each cell its id and sprite, turns on the first toggle and wires
 * each toggle's change event to SelectedTeamLogo. A toggle that turns on stores its logo id here
 * and in the user profile. The next button passes the selected id to the registered callback, if
 * any, before advancing the game state machine.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CNameYourTeamPage : CUIPage {

	public UIGrid m_TeamLogoGrid;
	public GameObject m_TeamLogoGridObject;

	public List<CNameYourTeamLogoUI> m_ListOfTeamLogos;
	public int m_SelectedLogoId;

	Action<int> m_NextButtonClickAction;

	public CNameYourTeamPage(){}

	public override void Initialize () {
		base.Initialize();
		
		m_PageId = EUIPageId.NAME_YOUR_TEAM_PAGE;
	}

	protected override void OnStart(){
		base.OnStart();
	}

	public void RegisterForNextButtonClick(Action<int> a_TamlogoSelectedAction){
		m_NextButtonClickAction = a_TamlogoSelectedAction;
	}

	public void LoadLogos(){

		if(m_ListOfTeamLogos == null)
			m_ListOfTeamLogos = new List<CNameYourTeamLogoUI>();

		foreach (CNameYourTeamState.EnumTeamLogos logo in Enum.GetValues(typeof(CNameYourTeamState.EnumTeamLogos)))
		{
			GameObject teamLogo = NGUITools.AddChild(m_TeamLogoGrid.gameObject, m_TeamLogoGridObject);

			CNameYourTeamLogoUI data = teamLogo.GetComponent<CNameYourTeamLogoUI>();
			m_ListOfTeamLogos.Add(data);
		}
		m_TeamLogoGrid.Reposition();
		UpdateCountryTeamData();
	}

	public void UpdateCountryTeamData(){
		// itr pairs each enum value with the list entry at the same index, so the list must
		// already hold a cell for each value.
		int itr = 0;
		foreach (CNameYourTeamState.EnumTeamLogos logo in Enum.GetValues(typeof(CNameYourTeamState.EnumTeamLogos))){
			m_ListOfTeamLogos[itr].m_logoId = (int)logo;
			m_ListOfTeamLogos[itr].m_logoImage.spriteName = logo.ToString();
			if(itr == 0){
				m_ListOfTeamLogos[itr].m_ToggleButton.value = true;
			}

			EventDelegate onClick = new EventDelegate(this,"SelectedTeamLogo");
			// The parameter reads the cell's m_SelfInstance when the event fires, so
			// SelectedTeamLogo receives the cell whose toggle changed.
			onClick.parameters[0] = new EventDelegate.Parameter(m_ListOfTeamLogos[itr],"m_SelfInstance");
			m_ListOfTeamLogos[itr].AddEventDelegate(onClick);
			itr++;
		}
	}

	public void SelectedTeamLogo(CNameYourTeamLogoUI a_SelectedLogo){
		// Change events fire when a toggle turns off as well as on, so only the cell that became
		// checked updates the selection.
		if(a_SelectedLogo.m_ToggleButton.value){
			m_SelectedLogoId = a_SelectedLogo.m_logoId; 
			CUserProfileRC.Instance.RCProfileData.TeamLogoId = m_SelectedLogoId;
		}		
	}

	public void OnNextButtonPressed() {
		if(m_NextButtonClickAction != null)
			m_NextButtonClickAction(m_SelectedLogoId);

		GameFSM.NameYourTeamNext(string.Empty);
	}

	public void OnBackButtonPressed() {
		GameFSM.NameYourTeamBack();
	}

	public void SetTeamName () {
		return;
	}
	
}
