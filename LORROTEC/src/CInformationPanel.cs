using UnityEngine;
using LitJson;
using UnityEngine.UI;

/// <summary>
/// This class is for information panel UI.
/// </summary>
public class CInformationPanel : RI_UIPage
{
	#region OverRidden Variables and Function

	/// <summary>
	/// Initialise Data
	/// </summary>
	public override void Init()
	{
		base.Init();
	}

	/// <summary>
	/// Called from RI_game manager
	/// </summary>
	/// <param name="a_fDeltaTime"></param>
	protected override void OnGameUpdate(float a_fDeltaTime)
	{
		base.OnGameUpdate(a_fDeltaTime);
	}

	/// <summary>
	/// Called on start of script
	/// </summary>
	protected override void OnStart()
	{
		base.OnStart();
	}

	#endregion //OverRidden Variables and Function

	#region Public Methods
	/// <summary>
	/// This click is for back button that goes to settings panel
	/// </summary>
	public void OnClickCross()
	{
		// Each handler reports its analytics event first, then plays the click sound, then acts.
		CNetworkManager.Instance.sendSwrveEvent("action.infopage_back_clicked");
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		// Hides only this panel. The settings page that opened it stays as it was.
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INFORMATION_PANEL);
	}

	/// <summary>
	/// Reports the infopage_GTUE event and opens its legal page in the external browser.
	/// </summary>
	public void OnClick1()
	{
		CNetworkManager.Instance.sendSwrveEvent("action.infopage_GTUE_clicked");
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		Application.OpenURL("http://terms.example/english/");
	}
	/// <summary>
	/// Reports the infopage_AFPP event and opens its page in the external browser.
	/// </summary>
	public void OnClick2()
	{
		CNetworkManager.Instance.sendSwrveEvent("action.infopage_AFPP_clicked");
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		Application.OpenURL("http://www.legal.example/supplemental-gtou.html");
	}
	/// <summary>
	/// Reports the infopage_GPP event and opens its page in the external browser.
	/// </summary>
	public void OnClick3()
	{
		CNetworkManager.Instance.sendSwrveEvent("action.infopage_GPP_clicked");
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		Application.OpenURL("https://privacy.example/en/current-privacy-policy/");
	}
	/// <summary>
	/// Reports the infopage_IndiaGTUE event and opens its page in the external browser.
	/// </summary>
	public void OnClick4()
	{
		CNetworkManager.Instance.sendSwrveEvent("action.infopage_IndiaGTUE_clicked");
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		Application.OpenURL("http://www.legal.example/addendum-to-global-privacy-policy.html");
	}
	#endregion //Public Methods
}
