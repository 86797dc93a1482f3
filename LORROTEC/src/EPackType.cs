/// <summary>Kinds of card pack the store sells; EconomyValues indexes its pack costs and odds by them.</summary>
public enum EPackType
{
    SilverCardPack,
    GoldCardPack,
    PlatinumCardPack,
    LegendaryCardPack,
}
