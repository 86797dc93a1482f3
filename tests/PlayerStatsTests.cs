/*
 * Checks that the batting coach buff raises CPlayerBatting's figures while it is on, and that
 * CCoachBuff.Reset removes it.
 */
using Xunit;

/// <summary>
/// A player's batting figures, raw and with the batting coach bought.
/// </summary>
public class PlayerStatsTests
{
    [Fact]
    public void BattingCoachAddsItsBuffUntilReset()
    {
        // The buff state is static, so it is reset before the test.
        CCoachBuff.Reset();
        CPlayerBatting l_batting = new CPlayerBatting(60, 50, 40, 30);
        Assert.Equal(60f, l_batting.Power);

        // Both the bought flag and the settings flag are set before the buff is read.
        CCoachBuff.SetBuffBoughtBatting(true);
        CGameSettings.m_bIsBattingCoachBuffOn = true;
        Assert.False(CCoachBuff.IsCoachAvailable());
        Assert.Equal(60f + CCoachBuff._BuffStatsBatting, l_batting.Power);
        Assert.Equal(40f + CCoachBuff._BuffStatsBatting, l_batting.Ability);

        // Reset turns the buff off and frees the coach again.
        CCoachBuff.Reset();
        Assert.Equal(60f, l_batting.Power);
        Assert.True(CCoachBuff.IsCoachAvailable());
    }
}
