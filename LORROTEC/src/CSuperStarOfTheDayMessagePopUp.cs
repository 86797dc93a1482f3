/*
 * Fills a popup's heading and message and shows one of two OK buttons: the warning button when the
 * flag is true, otherwise the gift button.
 */
using UnityEngine;
public class CSuperStarOfTheDayMessagePopUp : MonoBehaviour 
{
	public UILabel m_HeadingText;
	public UILabel m_MessageText;
	public GameObject m_warningOk;
	public GameObject m_giftOk;

	public void SetInformation(bool warning, string heading , string msg)
	{
		m_HeadingText.text = heading;
		m_MessageText.text = msg;
		if (warning) 
		{
			m_warningOk.SetActive(true);
			m_giftOk.SetActive(false);
		} 
		else 
		{
			m_warningOk.SetActive(false);
			m_giftOk.SetActive(true);
		}
	}

}
