/*
 * Shows one player's row on the team-upgrade screen. Start gives the batting, bowling and fielding
 * images the same sprite and finds the CTeamUpgradeManagement above it. Update then shows or hides
 * each image from its flag, and the upgrade click is passed up together with this row.
 */
using UnityEngine;
using UnityEngine.UI;

public class CTeamUpgrade : MonoBehaviour
{
    public Text playerName;
    public bool isBattingUpgraded;
    public bool isBowlingUpgraded;
    public bool isFieldingUpgraded;
    public Image m_BattingImage;
    public Image m_BowlingImage;
    public Image m_FieldingImage;
    public Sprite m_Image;
    public int m_Id;
    private CTeamUpgradeManagement _cTeamUpgradeManagementRef;
    void Start()
    {
        m_BattingImage.sprite = m_Image;
        m_BowlingImage.sprite = m_Image;
        m_FieldingImage.sprite = m_Image;
        _cTeamUpgradeManagementRef = GetComponentInParent<CTeamUpgradeManagement>();
    }
    /// <summary>
    /// This runs every frame, so a flag set from elsewhere shows or hides its image by the next
    /// frame.
    /// </summary>
    void Update()
    {

        if (isBattingUpgraded)
        {
            m_BattingImage.gameObject.SetActive(true);
        }
        else
        {
            m_BattingImage.gameObject.SetActive(false);
        }
        if (isBowlingUpgraded)
        {
            m_BowlingImage.gameObject.SetActive(true);
        }
        else
        {
            m_BowlingImage.gameObject.SetActive(false);
        }
        if (isFieldingUpgraded)
        {
            m_FieldingImage.gameObject.SetActive(true);
        }
        else
        {
            m_FieldingImage.gameObject.SetActive(false);
        }
    }
    public void onClickUpgradeTeam()
    {
        // Forwarded to the page the row sits under, found as the row starts.
        if (_cTeamUpgradeManagementRef != null)
        {
            _cTeamUpgradeManagementRef.onClickUpgradeTeam(this);
        }
    }
}
