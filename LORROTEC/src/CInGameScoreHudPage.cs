using UnityEngine;

/// <summary>
/// NGUI in-match score HUD: the batting side, its score and overs, this over's balls, the bowling
/// speed panel and the on-screen debug read-outs (bowling AI grid, catching, expected grid).
/// </summary>
public class CInGameScoreHudPage : CUIPage
{
    public GameObject m_ScorePanel;
    public GameObject m_DebugPanel;
    public UILabel m_TeamName;
    public UILabel m_Score;
    public UILabel m_Overs;
    public UILabel m_ThisOver;
    public UILabel m_SpeedLabel;
    public UILabel m_BallAngleLabel;
    public UILabel m_BowlingAILabel;
    public UILabel m_FielderCatchLabel;
    public UILabel m_ExpectedGridLabel;
    /// <summary>Tween that brings the bowling speed panel in.</summary>
    public UITweener m_SpeedTween;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.INGAME_SCORE_HUD_PAGE;
    }

    /// <summary>Shows the batting side's score as runs/wickets and its overs as overs.balls.</summary>
    public void UpdateInGameScoreHUD()
    {
        CMatchScoreManager l_score = GameFSM.MatchScoreManager;
        CMatchDataVO l_batting = CGameSettings.IsPlayerBatting ? l_score.m_UserMatchData : l_score.m_OpponentMatchData;
        int l_iBalls = l_score.GetTotalBalls();
        m_TeamName.text = l_batting.m_TeamName;
        m_Score.text = l_score.GetTotalScore() + "/" + l_score.GetTotalWickets();
        m_Overs.text = (l_iBalls / 6) + "." + (l_iBalls % 6);
    }

    /// <summary>Starts the HUD of an innings: the batting side with no score.</summary>
    public void ResetInGameScoreHUD()
    {
        CMatchScoreManager l_score = GameFSM.MatchScoreManager;
        m_TeamName.text = (CGameSettings.IsPlayerBatting ? l_score.m_UserMatchData : l_score.m_OpponentMatchData).m_TeamName;
        m_Score.text = "0";
        m_Overs.text = "0.0";
        ResetHUDForThisOverOnly();
    }

    /// <summary>Empties this over's strip.</summary>
    public void ResetHUDForThisOverOnly()
    {
        m_ThisOver.text = string.Empty;
    }

    /// <summary>Brings the bowling speed panel in.</summary>
    public void EnableTweenAnimation()
    {
        m_SpeedTween.tweenFactor = 0f;
        m_SpeedTween.enabled = true;
    }

    public void SetSpeedAndAngle(float a_fSpeed, float a_fSpinAngle)
    {
        m_SpeedLabel.text = "Speed: " + CUtilities.RoundToOneDecimalPlace(a_fSpeed);
        m_BallAngleLabel.text = "Ball Angle: " + a_fSpinAngle;
    }

    public void SetBowlingAIData(string a_strGrid, string a_strBowlerType, int a_iFieldSet)
    {
        m_BowlingAILabel.text = "Ball Grid : " + a_strGrid + "  Bowler Type : " + a_strBowlerType + "  Field : " + a_iFieldSet;
    }

    public void SetFielderCatchData(float a_fCatching, float a_fValue)
    {
        m_FielderCatchLabel.text = "Catch Attr : " + a_fCatching + " : Value = " + a_fValue;
    }

    /// <summary>Shows the region and grid the batsman's shot is expected from.</summary>
    public void UpdateExpectedGridPosition()
    {
        m_ExpectedGridLabel.text = GameFSM.animText;
    }

    /// <summary>Leaves only the debug read-outs on screen (nets).</summary>
    public void OnlyShowonScreenDebug()
    {
        m_ScorePanel.SetActive(false);
        m_DebugPanel.SetActive(true);
    }
}
