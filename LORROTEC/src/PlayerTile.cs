/*
 * Backs one player card: the selection pages fill its fields, and each frame it recolors itself
 * from its flags and forwards clicks to its page.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerTile : MonoBehaviour
{
    public Image FadeImage;
	public Image playerImage;
	public Image playerType;
    public Image playerCostBG;
    public Image coinImage;
    
    public bool m_Selected;
    public bool m_Disabled;
    public bool m_paid;
    public int playerCost;
    public int playerOverall;
    public COrderPlayerSelectionPage _cOrderPlayerSelectionPageRef;
    public int playerId;

    public Text m_playerCost;
    public Text m_playerFirstName;
    public Text m_playerLastName;

    public Text m_playerOverall;

    public GameObject airplaneImage;// for Overseas player image

    public Text freeText;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Disabled takes precedence over selected: the backdrop turns gray and the portrait drops
        // to roughly half alpha.
        if (m_Disabled)
        {
            FadeImage.color = Color.gray;
            playerImage.color = new Color(playerImage.color.r, playerImage.color.g, playerImage.color.b, 0.5019608f);
        }
        else
        {
            // Selected and unselected tiles differ only in backdrop color; both restore the
            // portrait to full alpha, which undoes the disabled dimming.
            if (m_Selected)
            {
                FadeImage.color = new Color(0.0f, 0.5647059f, 0.3411765f, 1.0f);
                playerImage.color = new Color(playerImage.color.r, playerImage.color.g, playerImage.color.b, 1.0f);
            }
            else
            {
                FadeImage.color = new Color(0.0f, 0.03137255f, 0.3843137f, 1.0f);
                playerImage.color = new Color(playerImage.color.r, playerImage.color.g, playerImage.color.b, 1.0f);
            }
        }
    }

    public void onClick()
    {
        // Tiles built without a page reference, such as those from
        // PlayerSelectionManagement.setTiles, ignore clicks.
        if (_cOrderPlayerSelectionPageRef != null)
        {
            _cOrderPlayerSelectionPageRef.OnClick(this);
        }
    }
}
