/*
 * Pins the economy's default formulas and the coin text to fixed numbers. A default EconomyValues
 * gives level 0 at 0 experience and about 4.4 at 1000, and a gold deviation of 20 at 0 and 38 at
 * 60. The coach's cost rises with the replay count.
 */
using Xunit;

/// <summary>
/// The economy's formulas and the coins shown as text.
/// </summary>
public class EconomyTests
{
    [Fact]
    public void PlayerLevelGrowsWithExperienceByTheDefaultCurve()
    {
        EconomyValues l_economy = new EconomyValues();
        Assert.Equal(0f, l_economy.GetPlayerLevel(0));
        Assert.InRange(l_economy.GetPlayerLevel(1000), 4.35f, 4.45f);
    }

    [Fact]
    public void GoldDeviationIsThePolynomialOfMinutesLeftTruncated()
    {
        EconomyValues l_economy = new EconomyValues();
        Assert.Equal(20, l_economy.GetGoldDeviation(0));
        Assert.Equal(38, l_economy.GetGoldDeviation(60));
    }

    [Fact]
    public void CoachCostGrowsWithEachReplay()
    {
        Assert.Equal(50, CCoachBuff.GetGoldCost(0));
        Assert.Equal(150, CCoachBuff.GetGoldCost(2));
        Assert.Equal(120, CCoachBuff.GetGoldCostBalling(2));
    }

    [Theory]
    [InlineData(500, "500")]
    [InlineData(250000, "2.5L")]
    [InlineData(25000000, "2.5CR")]
    public void CoinsAreShownInLakhsAndCrores(int a_iCoins, string a_strShown)
    {
        // The invariant culture makes the decimal separator a dot on any machine, so 250000 shows
        // as 2.5L (2.5 × 100000) and 25000000 as 2.5CR (2.5 × 10000000).
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        Assert.Equal(a_strShown, CGameSettings.GetUserCurrencyInString(a_iCoins));
    }
}
