/// <summary>
/// Kinds shared by the card screens.
/// </summary>
public class CGameConstants
{
    /// <summary>A card's tier, in the order of the tier numbers (0 is bronze).</summary>
    public enum CardType
    {
        CARD_TYPE_BRONZE,
        CARD_TYPE_SILVER,
        CARD_TYPE_GOLD,
        CARD_TYPE_PLATINUM,
        CARD_TYPE_LEGENDARY,
    }

    /// <summary>A card's player role, as set on the card in the editor.</summary>
    public enum PlayerType
    {
    }
}
