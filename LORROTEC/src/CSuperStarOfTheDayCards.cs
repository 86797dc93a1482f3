/*
 * Drives one card in the featured-players grid. SetDataToCard chooses the batting or bowling
 * layout from the player type and fills four-slot attribute arrays, adding coach buffs to the
 * layout's skill set when they were bought. It also computes a displayed skill average and sets
 * the level, team, name, icon and tier artwork. The offer page writes the price labels and the
 * discount object directly after this call. The placeholder ID passed in is kept and exposed
 * read-only.
 */
using UnityEngine;

public class CSuperStarOfTheDayCards : MonoBehaviour
{
	//=========================================================================
	public CGameConstants.CardType 						cardType;
	public CGameConstants.PlayerType 					playerType;
	public static CCardData selectedCard;
	private CPlayerData m_playerdata;

	public CPlayerData getPlayerData()
	{
		return m_playerdata;
	}

	private int id;
	private int level;

	/// <summary>
	/// Four slots for the card's main skill set without buffs; for bowlers the fourth slot is
	/// always 0.
	/// </summary>
	[HideInInspector]
	public int[] 										m_CardAttributes;
	/// <summary>
	/// The batting and bowling arrays hold both skill sets whatever the layout, but the buff is
	/// added only to the set that matches the layout.
	/// </summary>
	[HideInInspector]
	public int[] 										m_BattAttributes;
	[HideInInspector]
	public int[]										m_BowlAttributes;
	[HideInInspector]
	public int[]										m_FieldAttributes;

	private bool isPressed;
	private float holdingTime;
	private bool isDragging;

	public UILabel  m_CardNameLabel;
	public Sprite[] m_CardTypeSprite;
	public UI2DSprite m_BaseCardSprite;
	public UILabel m_PlayerNameLabel;
	public UILabel m_LevelNoLabel;
	public UITexture m_PlayerBatsmanTexture;
	public UITexture m_PlayerBowlerTexture;
	public UISprite m_FlagSprite;
	public UI2DSprite m_TeamSprite;
	public UILabel m_CardPriceLabel;
	public UILabel m_CountryLabel;
	public GameObject 									m_CardPurchaseButton; 
	public UIButton 									m_ToggleButtonClick;
	public GameObject									m_BattingCard; 
	public UILabel 										m_BattingSkillAverageLabel; 
	public GameObject 									m_BowlingCard; 
	public UILabel										m_BowlingSkillAverageLabel; 
	private long 										m_PlaceHolderId = 0;
	public string 										m_TempVar; 
	private UIButton 									m_ThisUIButton;
	private AnimatedButton 								m_ThisAnimatedButton;
	public UILabel 										m_OldPrice;
	public UILabel										m_CurrentPrice;
	public GameObject 									m_Stod_popup;
	public GameObject 									m_Warning_popup;
	public GameObject                                   m_discountObj;
	//=========================================================================
	public CSuperStarOfTheDayCards p_ThisCardData
	{
		// Returns the component itself, so callers reach the card script through a property.
		get
		{
			return this;
		}
	}
	
	public long PlaceHolderId
	{
		get
		{
			return m_PlaceHolderId;
		}
	}



	//=========================================================================
	//Function to buy Silver Coins
	//=========================================================================
	public void BuySilverCoins()
	{

	}

	//=========================================================================
	//=========================================================================
	//Function to update the Card UI
	//=========================================================================
	public void SetDataToCard(CPlayerData cpData, long a_PlaceHolderId = 0)
	{
		this.id = cpData.m_Id;
        m_playerdata = cpData;

        // The arrays are replaced on every call, so values from a previously shown player never
        // carry over.
        m_CardAttributes = new int[4] { 0, 0, 0, 0 };
        m_BattAttributes = new int[4] { 0, 0, 0, 0 };
        m_BowlAttributes = new int[4] { 0, 0, 0, 0 };
		m_FieldAttributes = new int[4];
		UITexture texture = null;
		// The GameObject is renamed to the player's m_PlayerName, while the label shows
		// m_DisplayName.
		this.gameObject.name = cpData.m_PlayerName;

		// Player types 0, 2 and 3 use the batting layout and type 1 uses the bowling layout. Any
		// other type activates neither, leaves texture null and so skips the icon load.
		if(cpData.m_PlayerType == 0 || cpData.m_PlayerType == 2 || cpData.m_PlayerType == 3)
		{
			m_BattingCard.SetActive(true);
			m_BowlingCard.SetActive(false);
			texture = m_PlayerBatsmanTexture;
			m_CardAttributes[0] = cpData.p_CurrentBattingPower;
			m_CardAttributes[1] = cpData.p_CurrentBattingAbility;
			m_CardAttributes[2] = cpData.p_CurrentBattingAccuracy;
			m_CardAttributes[3] = cpData.p_CurrentBattingElevation;

			if(CCoachBuff.IsBuffBoughtBatting())
			{
				// Flat buff on each stat: with power 60 and a batting buff of 5 the slot holds 65,
				// while m_CardAttributes[0] stays 60.
				m_BattAttributes[0]     = cpData.p_CurrentBattingPower + CCoachBuff._BuffStatsBatting;
				m_BattAttributes[1]     = cpData.p_CurrentBattingAbility + CCoachBuff._BuffStatsBatting;
				m_BattAttributes[2]     = cpData.p_CurrentBattingAccuracy + CCoachBuff._BuffStatsBatting;
				m_BattAttributes[3]     = cpData.p_CurrentBattingElevation + CCoachBuff._BuffStatsBatting;
			}
			else
			{
				m_BattAttributes[0]     = cpData.p_CurrentBattingPower;
				m_BattAttributes[1]     = cpData.p_CurrentBattingAbility;
				m_BattAttributes[2]     = cpData.p_CurrentBattingAccuracy;
				m_BattAttributes[3]     = cpData.p_CurrentBattingElevation;
			}


			m_BowlAttributes[0]     = cpData.p_CurrentBowlingPower;
			m_BowlAttributes[1]     = cpData.p_CurrentBowlingAbility;
			m_BowlAttributes[2]     = cpData.p_CurrentBowlingAccuracy;
			// Bowling has three stats, so the fourth slot is padded with 0.
			m_BowlAttributes[3]     = 0;

			m_FieldAttributes[0] = cpData.p_CurrentFieldingRunningSpeed;
			m_FieldAttributes[1] = cpData.p_CurrentFieldingCatching;
			m_FieldAttributes[2] = cpData.p_CurrentFieldingThrowing;
			m_FieldAttributes[3] = cpData.p_CurrentFieldingDexterity;

			// Sums eight batting and fielding stats and integer-divides by 11, without buffs. For
			// example, eight stats of 55 give 440 / 11 = 40.
			m_BattingSkillAverageLabel.text = "" +((cpData.p_CurrentBattingPower + cpData.p_CurrentBattingAbility + cpData.p_CurrentBattingAccuracy + 
			                                       cpData.p_CurrentBattingElevation + cpData.p_CurrentFieldingRunningSpeed + cpData.p_CurrentFieldingCatching + cpData.p_CurrentFieldingThrowing + cpData.p_CurrentFieldingDexterity) / 11);
		}
		else if(cpData.m_PlayerType == 1)
		{
			m_BattingCard.SetActive(false);
			m_BowlingCard.SetActive(true);
			texture = m_PlayerBowlerTexture;
			m_CardAttributes[0] = cpData.p_CurrentBowlingPower;
			m_CardAttributes[1] = cpData.p_CurrentBowlingAbility;
			m_CardAttributes[2] = cpData.p_CurrentBowlingAccuracy;
			m_CardAttributes[3] = 0;

			m_BattAttributes[0] = cpData.p_CurrentBattingPower;
			m_BattAttributes[1] = cpData.p_CurrentBattingAbility;
			m_BattAttributes[2] = cpData.p_CurrentBattingAccuracy;
			m_BattAttributes[3] = cpData.p_CurrentBattingElevation;

			if(CCoachBuff.IsBuffBoughtBowling())
			{
				m_BowlAttributes[0]     = cpData.p_CurrentBowlingPower + CCoachBuff._BuffStatsBowling;
				m_BowlAttributes[1]     = cpData.p_CurrentBowlingAbility + CCoachBuff._BuffStatsBowling;
				m_BowlAttributes[2]     = cpData.p_CurrentBowlingAccuracy + CCoachBuff._BuffStatsBowling;
				m_BowlAttributes[3]     = 0;
			}
			else
			{
				m_BowlAttributes[0]     = cpData.p_CurrentBowlingPower;  
				m_BowlAttributes[1]     = cpData.p_CurrentBowlingAbility;
				m_BowlAttributes[2]     = cpData.p_CurrentBowlingAccuracy;
				m_BowlAttributes[3]     = 0;
			}

			m_FieldAttributes[0] = cpData.p_CurrentFieldingRunningSpeed;
			m_FieldAttributes[1] = cpData.p_CurrentFieldingCatching;
			m_FieldAttributes[2] = cpData.p_CurrentFieldingThrowing;
			m_FieldAttributes[3] = cpData.p_CurrentFieldingDexterity;

			// Seven bowling and fielding stats are summed and integer-divided by 11, without
			// buffs. For example, seven stats of 55 give 385 / 11 = 35.
			m_BowlingSkillAverageLabel.text = "" + ((cpData.p_CurrentBowlingPower + cpData.p_CurrentBowlingAbility+ cpData.p_CurrentBowlingAccuracy + 
			                                         cpData.p_CurrentFieldingRunningSpeed + cpData.p_CurrentFieldingCatching + cpData.p_CurrentFieldingThrowing + cpData.p_CurrentFieldingDexterity) / 11);
		}

		level 					= cpData.CurrentLevel;
		// The tier number is cast straight to CardType and selects the artwork in the switch
		// below.
		cardType = (CGameConstants.CardType)(cpData.m_Tier);
		// Displayed one higher than the stored level, so level 0 shows as 1.
		m_LevelNoLabel.text 	= ""+(level + 1);
		
		// Team IDs from 0 up to the flag-array length pass this check. Team 0 reads name row 0 and
		// any other ID n reads row n - 1, so teams 0 and 1 share row 0 and ID 3 reads row 2.
		if(cpData.m_TeamId >= 0 && cpData.m_TeamId-1 < CGameSettings.TeamFlagIconName.Length)
		{
			if(cpData.m_TeamId == 0)
			{
				COpponetSelectionAndLocationPage.SetTeamSprite(cpData.m_TeamId, m_TeamSprite);
				// The country label may be absent on the prefab.
				if(m_CountryLabel != null)
				{
					m_CountryLabel.text =CGameSettings.TeamName[cpData.m_TeamId,0];
				}
			}
			else
			{
				COpponetSelectionAndLocationPage.SetTeamSprite(cpData.m_TeamId, m_TeamSprite);
				if(m_CountryLabel != null)
				{
					m_CountryLabel.text =CGameSettings.TeamName[cpData.m_TeamId - 1,0];
				}
		}
		}

		m_PlayerNameLabel.text	= cpData.m_DisplayName.ToUpper();
		string id = cpData.m_Id.ToString();
		if (texture != null) 
		{
			// The icon is looked up by the player ID as a string. When none comes back, the
			// texture keeps whatever it showed before.
			Texture2D _tx = Singleton<AssetBundleManager>.Instance.GetPlayerIcon(id);
			if(_tx!=null && texture!=null)
				texture.mainTexture = _tx;
		} 
		else 
		{
            DebugUtils.Log("Default Loaded..", DIContext.DC, DebugCategory.USER5);
		}
		
		
		// m_CardTypeSprite needs five sprites in bronze-to-legendary order. A tier outside these
		// cases leaves the previous artwork and name.
		switch(cardType)
		{
		case CGameConstants.CardType.CARD_TYPE_BRONZE:
			m_BaseCardSprite.sprite2D 	= m_CardTypeSprite[0];
			m_CardNameLabel.text 		= "BRONZE";

			if(m_ToggleButtonClick != null)
			{
				m_ToggleButtonClick.normalSprite	= "bronzecard_bg";
			}
			break;
		case CGameConstants.CardType.CARD_TYPE_SILVER:
			m_BaseCardSprite.sprite2D 	= m_CardTypeSprite[1];
			m_CardNameLabel.text 		= "SILVER";
			if(m_ToggleButtonClick != null)
			{
				m_ToggleButtonClick.normalSprite	= "silvercard_bg";
			}
			break;
		case CGameConstants.CardType.CARD_TYPE_GOLD:
			m_BaseCardSprite.sprite2D 	= m_CardTypeSprite[2];
			m_CardNameLabel.text 		= "GOLD";
			if(m_ToggleButtonClick != null)
			{
				m_ToggleButtonClick.normalSprite	= "goldcard_bg";
			}
			break;
		case CGameConstants.CardType.CARD_TYPE_PLATINUM:
			m_BaseCardSprite.sprite2D 	= m_CardTypeSprite[3];
			m_CardNameLabel.text 		= "PLATINUM";
			if(m_ToggleButtonClick != null)
			{
				m_ToggleButtonClick.normalSprite	= "platinumcard_bg";
			}
			break;
		case CGameConstants.CardType.CARD_TYPE_LEGENDARY:
			m_BaseCardSprite.sprite2D 	= m_CardTypeSprite[4];
			m_CardNameLabel.text 		= "LEGENDARY";
			if(m_ToggleButtonClick != null)
			{
				m_ToggleButtonClick.normalSprite	= "legendarycard_bg";
			}
			break;
		}

		// Kept as a number for PlaceHolderId and mirrored as text in m_TempVar.
		m_PlaceHolderId			= a_PlaceHolderId;
		m_TempVar 				= m_PlaceHolderId.ToString();

		// Tween targets are cleared only when the button references are set.
		if(m_ThisUIButton != null)
		{
			m_ThisUIButton.tweenTarget 				= null;
		}

		if(m_ThisAnimatedButton != null)
		{
			m_ThisAnimatedButton.tweenTarget 		= null;
		}
	}

	float thresoldHoldTime = 1.0f;
}
