/// <summary>
/// The game's sound effects; a name ending in "_lp" is a loop, which plays until it is stopped.
/// </summary>
public enum SoundType
{
    None,
    old_button_over_effect,
    sfx_cricket_procricket_button_press1_03,
    sfx_cricket_inGame_ball_hit_batsman_01,
    sfx_cricket_inGame_missball_swoosh,
    sfx_cricket_inGame_ball_hit_pitch_01,
    sfx_cricket_inGame_edgeshot_01,
    sfx_cricket_inGame_bat_hit_ball_03_PerfectShot,
    sfx_cricket_inGame_bat_hit_ball_GoodShot,
    sfx_cricket_inGame_bat_hit_ball_02_FairShot,
    sfx_cricket_inGame_driveshot_01_1_BadShot,
    sfx_cricket_inGame_wideball_01,
    sfx_cricket_inGame_crowd_cheer_wicket_01,
    sfx_cricket_inGame_crowd_cheer_outfield_01,
    sfx_cricket_inGame_crowd_01_lp,
    cheerleader,
}
