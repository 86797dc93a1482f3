/*
 * Store tile whose buy button plays a click sound, sends an analytics event named after the
 * product at index m_id of CNetworkManager.iapProducts, then requests that product's purchase.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System.Collections.Generic;

 
public class CStoreCoinsTile : MonoBehaviour {

	public Text coinsText1;
	public Text coinsText2;
    public  Text buttonText;
	public Image coinsImage;
	public int m_id;
	public CStorePanel _cStorepanelRef;

	public void onClickBuy()
	{
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

		Dictionary<string, string> eventDictionary = CGameFSM.Instance.swerveDictionary;
		// The shared dictionary is emptied so the event carries no parameters.
		eventDictionary.Clear();
		CNetworkManager.Instance.sendSwrveEventWithParams("iap_" + CNetworkManager.iapProducts[m_id] + "_clicked", eventDictionary);
  
		CNetworkManager.Instance.BuyProductID(CNetworkManager.iapProducts[m_id]);
	}
}
