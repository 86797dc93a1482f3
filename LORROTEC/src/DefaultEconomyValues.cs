using UnityEngine;


/// <summary>
/// Holds editable economy defaults such as in-app currency, card-pack costs and chances, XP,
/// training, development, buying, selling and inventory costs.
/// </summary>
public class DefaultEconomyValues : MonoBehaviour
{
	public int m_iVersion;
	public MasterBase.EMasterType m_masterType=MasterBase.EMasterType.Economy;
	public int[] m_inAppGold;
	public int[] m_inAppSilver;
	
	public int[] m_cardPackCost;//array contains the cost of the card pack for each player level
	
	public int[] m_probSilverCardPack;// array containing the probability 
	//	to get a Silver card in the 
	//	card pack corresponding to each player level
	
	public int[] m_probGoldCardPack;//simillar to m_probSilverCardPack for Gold cards

	public int[] m_probPlatinumCardPack;//simillar to m_probSilverCardPack for Platinum cards
	public int[] m_probLegendaryCardPack;

	/// <summary>
	/// Because it is private, Unity does not show or save this field in the inspector. It is still
	/// copied both ways, so it only carries what the last setDefaultData call brought in.
	/// </summary>
	private int[] m_FirstElevenIDS;

	
	public double[] m_xpPts;//array containing the xp points for each level
	
	public int[] m_trainTime;//array containing the time required to train the card
	
	public double[] m_devGoldCost;//array containing the development cost
	
	public int[] m_cardBuyValue;	//array containing buy values of cards
	
	public int[] m_cardSellValue;	//array containing the sell value of a card
	
	public int[] m_costToTrain;
	
	public int m_initialDustValue;
	public int m_initialGoldValue;

	public int[] m_objReward;
	

	public int m_initInvSlots;
	//	number of initial slots in the inventory
	public int[] m_invSlotCosts;
	//	the costs of expanding each slot
	//	meaning if there are n slots in the inventory
	//	the cost to expand the n+1-th slot (because indexing starts at 0
	//	in arrays, so an array index of n is the n+1 slot) is m_invSlotCosts[n]

	public int[] m_CardPackUnlockLevel;//array containing the levels at which the different card packs are unlocked
	public int[] m_multiplayerRandomWaitValue;

	public int m_maxTeams;
	/// <summary>
	/// This fixed resource name is independent of any loaded data.
	/// </summary>
	public string ResourceName{get{return "EconomyMaster";}}
	
	
	/// <summary>
	/// Every array is assigned by reference, not cloned. Changing an element here also changes the
	/// source EconomyValues, and a null source array stays null.
	/// </summary>
	public void setDefaultData(EconomyValues edata)
	{
		m_masterType = edata.MasterType;
		m_iVersion= edata.Version;
		m_inAppGold = edata.m_inAppGold;
		m_inAppSilver=edata.m_inAppSilver;
		m_cardPackCost= edata.m_cardPackCost;
		m_probSilverCardPack= edata.m_probSilverCardPack;
		m_probGoldCardPack= edata.m_probGoldCardPack;
		m_probPlatinumCardPack = edata.m_probPlatinumCardPack;
		m_probLegendaryCardPack = edata.m_probLegendaryCardPack;
		m_xpPts=edata.m_xpPts;
		m_trainTime=edata.m_trainTime;
		m_devGoldCost=edata.m_devGoldCost;
		m_cardBuyValue=edata.m_cardBuyValue;
		m_cardSellValue=edata.m_cardSellValue;
		m_costToTrain=edata.m_costToTrain;
		m_initInvSlots=edata.m_initInvSlots;
		m_invSlotCosts=edata.m_invSlotCosts;
		m_CardPackUnlockLevel = edata.m_CardPackUnlockLevel;
		m_objReward = edata.m_objReward;
		m_FirstElevenIDS = edata.m_FirstElevenIDS;
	}
	/// <summary>
	/// This writes the defaults back to edata. The arrays are shared by reference, so edata and
	/// this component then point at the same arrays.
	/// </summary>
	public void setEconomyValuesData(ref EconomyValues edata)
	{
		edata.MasterType = m_masterType;
		edata.Version= m_iVersion;
		edata.m_inAppGold=m_inAppGold;
		edata.m_inAppSilver=m_inAppSilver;
		edata.m_cardPackCost = m_cardPackCost;
		edata.m_probSilverCardPack=m_probSilverCardPack;
		edata.m_probGoldCardPack=m_probGoldCardPack;
		edata.m_probPlatinumCardPack = m_probPlatinumCardPack;
		edata.m_probLegendaryCardPack = m_probLegendaryCardPack;
		edata.m_xpPts=m_xpPts;
		edata.m_trainTime=m_trainTime;
		edata.m_devGoldCost=m_devGoldCost;
		edata.m_cardBuyValue=m_cardBuyValue;
		edata.m_cardSellValue=m_cardSellValue;
		edata.m_costToTrain=m_costToTrain;
		edata.m_initInvSlots=m_initInvSlots;
		edata.m_invSlotCosts=m_invSlotCosts;
		edata.m_CardPackUnlockLevel = m_CardPackUnlockLevel;
		edata.m_objReward = m_objReward;
		edata.m_FirstElevenIDS = m_FirstElevenIDS;
	}
}
