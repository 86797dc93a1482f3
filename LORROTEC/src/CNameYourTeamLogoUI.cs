/*
 * One logo cell in the team logo grid, holding its id, sprite and toggle. It sets m_SelfInstance
 * to itself so an event delegate parameter can hand this component to a toggle-change callback.
 */
using UnityEngine;

public class CNameYourTeamLogoUI : CObjectBehaviour {

	public int m_logoId;
	public UISprite m_logoImage;
	public UIToggle m_ToggleButton;

	public CNameYourTeamLogoUI m_SelfInstance;

	public void Start(){
		m_SelfInstance = this;
	}

	protected override void OnStart(){
		base.OnStart();
		m_SelfInstance = this;
	}

	public void AddEventDelegate(EventDelegate aEventDelegate){
		m_ToggleButton.onChange.Add(aEventDelegate);
	}
}
