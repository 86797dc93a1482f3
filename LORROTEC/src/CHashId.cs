/*
 * Turns each animator parameter and state name into the integer id Unity's Animator uses, so
 * animation code can pass ints rather than strings. Every field is a public instance field set by
 * its initializer, so each new CHashId computes the whole table again when it is constructed.
 * Because Animator.StringToHash depends only on the string, all instances hold the same values,
 * and two fields hashing the same name are always equal. Fields are grouped by controller prefix:
 * batsman, stumps, umpire, then fielder triggers and fielder states.
 */
using UnityEngine;

/// <summary>
/// The animator hashes of the batsman (BT_), stumps (ST_), umpire (UM_) and fielder (FL_)
/// controllers, made once from their names. After that prefix a field names its parameter or
/// state: a leading b marks a bool, t a trigger and s a state, and the word State (or the suffix
/// _StateHash) marks a state; the hash is of the name without these marks, so FL_tfielder_run
/// and FL_sfielder_run are the trigger and the state both named "fielder_run".
/// </summary>
public class CHashId
{
    // Batsman: a bool per grounded or lofted shot, the running bools and the shot blend-tree weight.
    public int BT_bGround_H3_CoverDriveBlending = Animator.StringToHash("Ground_H3_CoverDriveBlending");
    /// <summary>
    /// Shot bools come in ground and loft forms per H group. The string must match the controller's
    /// parameter name exactly, since StringToHash is case-sensitive and a misspelt name yields a
    /// hash that matches no parameter.
    /// </summary>
    public int BT_bGround_H3_StraightDriveBlending = Animator.StringToHash("Ground_H3_StraightDriveBlending");
    public int BT_bGround_H3_OnDriveBlending = Animator.StringToHash("Ground_H3_OnDriveBlending");
    /// <summary>
    /// The loft flick name has no Blending suffix while its ground partner in the next field has
    /// one. The hash follows the exact string, so the two names cannot be swapped or normalised.
    /// </summary>
    public int BT_bLoft_H3_FrontfootFlick = Animator.StringToHash("Loft_H3_FrontfootFlick");
    public int BT_bGround_H3_FrontfootFlickBlending = Animator.StringToHash("Ground_H3_FrontfootFlickBlending");
    public int BT_bLoft_H3_SquareCut = Animator.StringToHash("Loft_H3_SquareCut");
    public int BT_bGround_H3_OnKneeSquareCutBlending = Animator.StringToHash("Ground_H3_OnKneeSquareCutBlending");
    public int BT_bLoft_H3_ThirdMan = Animator.StringToHash("Loft_H3_ThirdMan");
    public int BT_bGround_H3_ThirdManBlending = Animator.StringToHash("Ground_H3_ThirdManBlending");
    public int BT_bLoft_H3_LegGlance = Animator.StringToHash("Loft_H3_LegGlance");
    public int BT_bGround_H3_LegGlanceBlending = Animator.StringToHash("Ground_H3_LegGlanceBlending");
    public int BT_bGround_H3_SweepShotBlending = Animator.StringToHash("Ground_H3_SweepShotBlending");
    public int BT_bLoft_H2_Backfoot_CoverShot = Animator.StringToHash("Loft_H2_Backfoot_CoverShot");
    public int BT_bGround_H2_BackfootStraightDriveBlending = Animator.StringToHash("Ground_H2_BackfootStraightDriveBlending");
    public int BT_bLoft_H2_FrontfootSquareCutBlending = Animator.StringToHash("Loft_H2_FrontfootSquareCutBlending");
    public int BT_bLoft_H2_LateCut = Animator.StringToHash("Loft_H2_LateCut");
    public int BT_bGround_H2_LateCutBlending = Animator.StringToHash("Ground_H2_LateCutBlending");
    public int BT_bLoft_H2_BackfootLegGlance = Animator.StringToHash("Loft_H2_BackfootLegGlance");
    public int BT_bGround_H2_BackfootLegGlanceBlending = Animator.StringToHash("Ground_H2_BackfootLegGlanceBlending");
    public int BT_bLoft_H2_FrontfootPullBlending = Animator.StringToHash("Loft_H2_FrontfootPullBlending");
    public int BT_bLoft_H2_SlogShotOnDriveBlending = Animator.StringToHash("Loft_H2_SlogShotOnDriveBlending");
    /// <summary>
    /// The H1 group follows the same pattern as H3 and H2: a loft bool, then usually a ground
    /// Blending bool for the same shot.
    /// </summary>
    public int BT_bLoft_H1_FrontfootStraightDrive = Animator.StringToHash("Loft_H1_FrontfootStraightDrive");
    public int BT_bGround_H1_FrontfootStraightDriveBlending = Animator.StringToHash("Ground_H1_FrontfootStraightDriveBlending");
    public int BT_bGround_H1_BackfootStraightCoverDriveBlending = Animator.StringToHash("Ground_H1_BackfootStraightCoverDriveBlending");
    public int BT_bLoft_H1_FrontfootStraightSquareCut = Animator.StringToHash("Loft_H1_FrontfootStraightSquareCut");
    public int BT_bGround_H1_FrontfootStraightSquareCutBlending = Animator.StringToHash("Ground_H1_FrontfootStraightSquareCutBlending");
    public int BT_bLoft_H1_UpperCut = Animator.StringToHash("Loft_H1_UpperCut");
    public int BT_bGround_H1_UpperCutBlending = Animator.StringToHash("Ground_H1_UpperCutBlending");
    public int BT_bLoft_H1_FrontfootPull = Animator.StringToHash("Loft_H1_FrontfootPull");
    public int BT_bGround_H1_FrontfootPullBlending = Animator.StringToHash("Ground_H1_FrontfootPullBlending");
    public int BT_bLoft_H1_BackfootPull = Animator.StringToHash("Loft_H1_BackfootPull");
    public int BT_bGround_H1_BackfootPullBlending = Animator.StringToHash("Ground_H1_BackfootPullBlending");
    /// <summary>
    /// In these shots the _Loft or _Ground ending is part of the hashed name, unlike the leading b
    /// marker, which is dropped before hashing.
    /// </summary>
    public int BT_bLoft_H3_StraightShot_Loft = Animator.StringToHash("Loft_H3_StraightShot_Loft");
    public int BT_bLoft_H3_CoverShot_Loft = Animator.StringToHash("Loft_H3_CoverShot_Loft");
    public int BT_bLoft_H3_Sweep_Loft = Animator.StringToHash("Loft_H3_Sweep_Loft");
    public int BT_bLoft_H3_Slog_Onside_Loft = Animator.StringToHash("Loft_H3_Slog_Onside_Loft");
    public int BT_bLoft_H2_FrontFoot_StraightShot_Loft = Animator.StringToHash("Loft_H2_FrontFoot_StraightShot_Loft");
    public int BT_bGround_H2_BackFoot_CoverDrive_Ground = Animator.StringToHash("Ground_H2_BackFoot_CoverDrive_Ground");
    public int BT_bGround_H2_Vintage_SquareDrive_Ground = Animator.StringToHash("Ground_H2_Vintage_SquareDrive_Ground");
    public int BT_bGround_H2_BackFoot_Pull_Ground = Animator.StringToHash("Ground_H2_BackFoot_Pull_Ground");
    public int BT_bGround_H2_BackFoot_OnDrive_Ground = Animator.StringToHash("Ground_H2_BackFoot_OnDrive_Ground");
    public int BT_bLoft_H1_FrontFoot_CoverShot_Loft = Animator.StringToHash("Loft_H1_FrontFoot_CoverShot_Loft");
    /// <summary>
    /// The running bools mostly come as pairs, a name and the same name with NS in front. For
    /// example, Run and NSRun give two distinct hashes that address two separate parameters.
    /// </summary>
    public int BT_bTransitionFromIdleToAlert = Animator.StringToHash("TransitionFromIdleToAlert");
    public int BT_bNSAlert = Animator.StringToHash("NSAlert");
    public int BT_bNSReadyToRun = Animator.StringToHash("NSReadyToRun");
    public int BT_bNSReturnBack = Animator.StringToHash("NSReturnBack");
    public int BT_bShotToRun = Animator.StringToHash("ShotToRun");
    public int BT_bNSRun = Animator.StringToHash("NSRun");
    public int BT_bCancelRun = Animator.StringToHash("CancelRun");
    public int BT_bNSCancelRun = Animator.StringToHash("NSCancelRun");
    public int BT_bCompleteRun = Animator.StringToHash("CompleteRun");
    public int BT_bNSCompleteRun = Animator.StringToHash("NSCompleteRun");
    public int BT_bConsecutiveRun = Animator.StringToHash("ConsecutiveRun");
    public int BT_bNSConsecutiveRun = Animator.StringToHash("NSConsecutiveRun");
    public int BT_bRunout = Animator.StringToHash("Runout");
    public int BT_bNSRunout = Animator.StringToHash("NSRunout");
    public int BT_bOtherGotRunout = Animator.StringToHash("OtherGotRunout");
    public int BT_bNSOtherGotRunout = Animator.StringToHash("NSOtherGotRunout");
    /// <summary>
    /// MissedBall has no NS partner among these fields, unlike the running bools above it.
    /// </summary>
    public int BT_bMissedBall = Animator.StringToHash("MissedBall");
    /// <summary>
    /// This field has no b, t or s mark, so its name says nothing about the parameter's type. The
    /// hashed name is simply BlendTreeWeight.
    /// </summary>
    public int BT_BlendTreeWeight = Animator.StringToHash("BlendTreeWeight");
    public int BT_bIdle = Animator.StringToHash("Idle");

    // Batsman states.
    public int BT_StateStart = Animator.StringToHash("Start");
    /// <summary>
    /// BT_StateNSStart and BT_NSStateStart both hash "NSStart", so they are equal and either can be
    /// compared against a state. Renaming the string in one but not the other would split them.
    /// </summary>
    public int BT_StateNSStart = Animator.StringToHash("NSStart");
    public int BT_NSStateStart = Animator.StringToHash("NSStart");
    /// <summary>
    /// GameEntry is a state hash like Start. It is compared against an animator state, not passed
    /// to a setter.
    /// </summary>
    public int BT_StateGameEntry = Animator.StringToHash("GameEntry");

    // Stumps: the idle states of each end, and the bools that knock them.
    public int ST_StateStrikerIdle = Animator.StringToHash("StrikerIdle");
    /// <summary>
    /// The stump idle states differ only by the NonStriker prefix, and each end has its own hash.
    /// </summary>
    public int ST_StateNonStrikerIdle = Animator.StringToHash("NonStrikerIdle");
    /// <summary>
    /// StrikerBowled has no NonStriker counterpart here. Direct hits and stumpings are the only
    /// stump bools given for both ends.
    /// </summary>
    public int ST_bStrikerBowled = Animator.StringToHash("StrikerBowled");
    public int ST_bStrikerDirectHit = Animator.StringToHash("StrikerDirectHit");
    public int ST_bNonStrikerDirectHit = Animator.StringToHash("NonStrikerDirectHit");
    public int ST_bStrikerStumping = Animator.StringToHash("StrikerStumping");
    public int ST_bNonStrikerStumping = Animator.StringToHash("NonStrikerStumping");

    // Umpire state.
    public int UM_Umpire_State_Alert = Animator.StringToHash("Umpire_Alert");

    // Fielder triggers.
    public int FL_tfielder_idle = Animator.StringToHash("fielder_idle");
    /// <summary>
    /// The capital F is part of the name. Fielder_slow_down and a lower-case fielder_slow_down
    /// would hash differently, so the controller's spelling must match this string.
    /// </summary>
    public int FL_tFielder_slow_down = Animator.StringToHash("Fielder_slow_down");
    /// <summary>
    /// Empty_To_Idle is the only fielder trigger without a fielder prefix in its hashed name.
    /// </summary>
    public int FL_tEmpty_To_Idle = Animator.StringToHash("Empty_To_Idle");
    public int FL_tfielder_alert = Animator.StringToHash("fielder_alert");
    public int FL_tfielder_forward_walk = Animator.StringToHash("fielder_forward_walk");
    public int FL_tfielder_crouch_alert = Animator.StringToHash("fielder_crouch_alert");
    public int FL_tfielder_run = Animator.StringToHash("fielder_run");
    /// <summary>
    /// Underarm throws have four pick and throw triggers, one per side. Each side and phase is its
    /// own trigger, so choosing left or right means choosing the field.
    /// </summary>
    public int FL_tfielder_underarm_throw_pick_left = Animator.StringToHash("fielder_underarm_throw_pick_left");
    public int FL_tfielder_underarm_throw_pick_right = Animator.StringToHash("fielder_underarm_throw_pick_right");
    public int FL_tfielder_underarm_throw_left = Animator.StringToHash("fielder_underarm_throw_left");
    public int FL_tfielder_underarm_throw_right = Animator.StringToHash("fielder_underarm_throw_right");
    /// <summary>
    /// These _to_idle triggers are separate names from the pick triggers above them, so each hashes
    /// to its own value.
    /// </summary>
    public int FL_tfielder_underarm_throw_pick_left_to_idle = Animator.StringToHash("fielder_underarm_throw_pick_left_to_idle");
    public int FL_tfielder_underarm_throw_pick_right_to_idle = Animator.StringToHash("fielder_underarm_throw_pick_right_to_idle");
    public int FL_tfielder_pick = Animator.StringToHash("fielder_pick");
    public int FL_tfielder_catch_high = Animator.StringToHash("fielder_catch_high");
    public int FL_tfielder_throw_back_2_pick = Animator.StringToHash("fielder_throw_back_2_pick");
    public int FL_tFielder_turn_back_throw = Animator.StringToHash("Fielder_turn_back_throw");
    public int FL_tfielder_wait_for_catch = Animator.StringToHash("fielder_wait_for_catch");
    public int FL_tfielder_bounce_catch_middle = Animator.StringToHash("fielder_bounce_catch_middle");
    /// <summary>
    /// Celebration triggers are numbered by suffix. The plain fielder_celebration and the _op_2 and
    /// _op_3 forms are three different names with three hashes.
    /// </summary>
    public int FL_tfielder_catch_celebration_1 = Animator.StringToHash("fielder_catch_celebration_1");
    public int FL_tfielder_pick_front = Animator.StringToHash("fielder_pick_front");
    public int FL_tfielder_pick_front_throw = Animator.StringToHash("fielder_pick_front_throw");
    public int FL_tfielder_pick_front_throw_back = Animator.StringToHash("fielder_pick_front_throw_back");
    public int FL_tfielder_skidding_throw_back_pick_left = Animator.StringToHash("fielder_skidding_throw_back_pick_left");
    public int FL_tfielder_skidding_throw_back_pick_right = Animator.StringToHash("fielder_skidding_throw_back_pick_right");
    public int FL_tfielder_jump_catch = Animator.StringToHash("fielder_jump_catch");
    public int FL_tfielder_appeal_op_1 = Animator.StringToHash("fielder_appeal_op_1");
    public int FL_tfielder_celebration = Animator.StringToHash("fielder_celebration");
    public int FL_tfielder_celebration_op_2 = Animator.StringToHash("fielder_celebration_op_2");
    public int FL_tfielder_celebration_op_3 = Animator.StringToHash("fielder_celebration_op_3");
    /// <summary>
    /// The four taking_position triggers differ only in their direction suffix, back, front, left
    /// or right.
    /// </summary>
    public int FL_tfielder_taking_position_for_back = Animator.StringToHash("fielder_taking_position_for_back");
    public int FL_tfielder_taking_position_for_front = Animator.StringToHash("fielder_taking_position_for_front");
    public int FL_tfielder_taking_position_for_left = Animator.StringToHash("fielder_taking_position_for_left");
    public int FL_tfielder_taking_position_for_right = Animator.StringToHash("fielder_taking_position_for_right");
    /// <summary>
    /// The stumping triggers come as front and back, plus a separate alert trigger.
    /// </summary>
    public int FL_tfielder_stumping_front = Animator.StringToHash("fielder_stumping_front");
    public int FL_tfielder_stumping_back = Animator.StringToHash("fielder_stumping_back");
    public int FL_tfielder_stumping_alert = Animator.StringToHash("fielder_stumping_alert");
    public int FL_tfielder_casual_catch = Animator.StringToHash("fielder_casual_catch");

    // Fielder states.
    public int FL_sfielder_run = Animator.StringToHash("fielder_run");
    /// <summary>
    /// This state field hashes the same string as FL_tfielder_appeal_op_1, so it equals that
    /// trigger's hash. The _StateHash suffix, not a leading s, marks it as a state.
    /// </summary>
    public int FL_fielder_appeal_op_1_StateHash = Animator.StringToHash("fielder_appeal_op_1");
    /// <summary>
    /// The catch_attempt states have no trigger field of the same name in this class. Their names
    /// also have no fielder prefix.
    /// </summary>
    public int FL_scatch_attempt_left = Animator.StringToHash("catch_attempt_left");
    public int FL_scatch_attempt_right = Animator.StringToHash("catch_attempt_right");
    /// <summary>
    /// This state hash is equal to FL_tfielder_alert because both hash "fielder_alert". The s and t
    /// marks only tell state from trigger.
    /// </summary>
    public int FL_sfielder_alert = Animator.StringToHash("fielder_alert");
    /// <summary>
    /// This state hash is equal to FL_tfielder_idle. Comparing a current state against either field
    /// gives the same result.
    /// </summary>
    public int FL_sfielder_idle = Animator.StringToHash("fielder_idle");
}
