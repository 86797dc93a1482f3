/*
 * Predicts which fielder will reach a ball and how, then hands the result to the fielding state
 * machine. StartAICalculations resets state, snapshots every fielder into a_arrFielderAttributes
 * and starts FindNearestFielder. That method steps simulated time and samples the ball position,
 * from CPredictProjectile for a hit or from the bowling trajectory when the keeper missed. At each
 * step it records fielders who can make a catch, jump catch, skid or normal pick-up in
 * m_dictFieldingFielders. The search ends once the ball passes the boundary radius or a candidate
 * exists; a CFieldingAIData is then built and sent through FieldingChangeStateToAfterFilderFound.
 * Fielder IDs throughout are indices into a_arrFielderAttributes, so that list must be built
 * before the search runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LORROTEC;


public class CFieldingAI : CObjectBehaviour
{
	#region VARIABLES

	#region FILDING_AI_DATA    
	/// <summary>
	/// Id of the fielder nearer to ball.
	/// </summary>
	private int m_FielderIDNearerNotCatchingTheBall = 0;
    /// <summary>
    /// Simulated seconds since the prediction began. It advances by Time.fixedDeltaTime per loop
    /// step and is set back to zero by ResetAIParameters.
    /// </summary>
    private float   m_Time;
	private float	m_BallFielderDistance;
	private Vector3 m_vecBallPositionAtT = Vector3.zero;
    /// <summary>
    /// Ball position from the last step that found no candidate. Only its distance from the origin
    /// is compared, to detect a ball at rest.
    /// </summary>
    private Vector3 m_PreviousPosition;
    /// <summary>
    /// Fielders in the order GetFieldersList returns them. Every fielder ID produced by this class
    /// is an index into this list.
    /// </summary>
    private List<FielderAttributes> a_arrFielderAttributes;

    /// <summary>
    /// Fielders able to reach the ball, with their distance to it.
    /// </summary>
    private Dictionary<int,float> m_dictFieldingFielders = new Dictionary<int, float>();
    /// <summary>
    /// Recreated by each ResetAIParameters call. At most one entry is held, keyed 0, whose value is
    /// the extra fielder index chosen for the result.
    /// </summary>
    private SortedList m_slNearestRunningFielders;
    #endregion

	private LineRenderer lineRenderer;
    private CProjectileDataWithDirectionElevation m_Shot;
    private CPredictProjectile m_PredictProjectile;
	private bool	m_CanBallBeFielded;
    private bool    isBallRested;
    private bool isCatchLogicChecked;
    private bool m_IsBallCatched;
    private bool m_IsBallComingInHand;
    private bool m_IsSkid;
    private bool m_IsJumpcatch;
    /// <summary>
    /// Pre-rolled catch outcome of the fielder most recently recorded as a catch or jump-catch
    /// candidate.
    /// </summary>
    private bool m_IsCatchProbability;
	//When the ball hit the ground 
	private bool	m_ISGroundShot;
	private FIELDING_TYPE m_FieldingType;
	#endregion

    public CGameModuleHandler GameModuleHandler 
    {
	  get { return CGameModuleHandler.Instance; }
    }

   /// <summary>
   /// Simulated seconds during which samples are taken but no fielder is evaluated.
   /// </summary>
   private	float m_AIFieldingDelay;

   /// <summary>
   /// When a_WKMissedBall is true, the previous m_Shot is kept and the ball path comes from the
   /// bowling trajectory instead. The search starts only if CGameSettings.m_bIsShotHit is set or
   /// the keeper missed. That flag is cleared on every call, so the next call needs it set again.
   /// </summary>
   public void StartAICalculations (CProjectileDataWithDirectionElevation a_shot, float a_AIFIeldingDelay = 0.0f , bool a_WKMissedBall = false)
   {
       m_WKMissedBall = a_WKMissedBall;

       if(!a_WKMissedBall)
           m_Shot = a_shot;

		// Clears candidates, flags and the running-fielder list from the previous search before
		// anything new is stored.
		ResetAIParameters ();

		m_AIFieldingDelay = a_AIFIeldingDelay;
        CheckTrail();
	   
       if (m_PredictProjectile == null)
           m_PredictProjectile = new CPredictProjectile();
	 
        // Rebuilt on every call, which also re-rolls each fielder's catch outcome.
        GetFielderAttributes();
	   // Stays false until FieldingChangeStateToAfterFilderFound publishes a result.
	   CFieldingSetting.m_IsFieldingAiCalculationDone = false;
       if (CGameSettings.m_bIsShotHit)
            StartCoroutine(FindNearestFielder());
        else
        {
            if (a_WKMissedBall)
                StartCoroutine(FindNearestFielder());
        }
        CGameSettings.m_bIsShotHit = false;


    }

    /// <summary>
    /// Builds a fresh attribute snapshot for each fielder, keeping the module handler's list order
    /// so that indices match fielder IDs.
    /// </summary>
    private void GetFielderAttributes()
    {
        a_arrFielderAttributes = new List<FielderAttributes>();
        foreach (CFielder fielder in CGameFSM.ModuleHandler.GetFieldersList())
        {
            FielderAttributes m_FielderData = new FielderAttributes(fielder.transform, fielder.m_Dexterity, fielder.m_RunningSpeed, fielder.m_CatchProbability);
            a_arrFielderAttributes.Add(m_FielderData);
            m_FielderData = null;
        }
    }

   /// <summary>
	/// Find the closest fielding player.
	/// </summary>
	/// <returns>The near fielder.</returns>
	private IEnumerator FindNearestFielder()
	{
		//Used to calculate the distance
		Vector3 distance;
        Vector3 v;
		int	a_iLastFielder = 0;
        isCatchLogicChecked = false;
        LORROTEC.CFieldingAIData m_FielderAIData;
        float m_RunAnimationTime = 0f;
        float m_BallTIme;
        // Seconds since the ball left the bowler's hand. In the keeper-miss path the trajectory is
        // sampled at this base plus m_Time, so the prediction continues from where the delivery
        // currently is.
        m_BallTIme = Time.timeSinceLevelLoad - CGameSettings.m_TimeBallDetachedFromBowlerHand;
        // Only a hit seeds the predictor with m_Shot; the keeper-miss path samples the bowling
        // trajectory directly.
        if (!m_WKMissedBall)
           m_PredictProjectile.SetPredictionParameters(m_Shot);
        // The loop has no yield inside, so the whole search runs within the coroutine's first
        // step. It ends only through one of the two yield break exits.
        while (!m_CanBallBeFielded)
		{
           
            m_vecBallPositionAtT = Vector3.zero;
			// One fixed physics step per iteration. With Unity's default of 0.02 s, 50 iterations
			// cover one simulated second.
			m_Time = m_Time + Time.fixedDeltaTime;

            float m_runningTotalDistanceToBeCovered = 0;
            if (m_WKMissedBall)
                m_vecBallPositionAtT = GameModuleHandler.BowlingModuleHandler.GetBallPointInTrajectoryForTime(m_BallTIme + m_Time).m_position;
            else
                m_vecBallPositionAtT = m_PredictProjectile.GetBallPositionByTime(m_Time);
			if (m_Time <= m_AIFieldingDelay)
				continue;
			// A change of less than 0.01 in distance from the origin between steps marks the ball
			// as rested. A rested ball blocks the skid branch.
			if (Mathf.Abs (m_vecBallPositionAtT.magnitude - m_PreviousPosition.magnitude) < 0.01f)
            {
                isBallRested = true;
            }
                
            if (m_vecBallPositionAtT.y <= CFieldingSetting.m_bounceCutOff)
            {
                m_ISGroundShot = true;
            }
            
            for (int i = 0; i < a_arrFielderAttributes.Count; i++)
            {
				
				
                a_iLastFielder++;
               
                // Fielders cannot move until m_UniformPickAnimationTime has passed. After that,
                // reach = runningspeed × time since then + m_AvgTransformInAnimation. Example:
                // speed 6, pick time 0.5 and m_Time 1.5 with an allowance of 1 give 6 × 1 + 1 = 7.
                if (m_Time >= CFieldingSetting.m_UniformPickAnimationTime)
                {
                    m_RunAnimationTime = m_Time - CFieldingSetting.m_UniformPickAnimationTime;
                    m_runningTotalDistanceToBeCovered = a_arrFielderAttributes[i].runningspeed * m_RunAnimationTime + CFieldingSetting.m_AvgTransformInAnimation;
                }
                else
                {
                    m_RunAnimationTime = 0;
                    m_runningTotalDistanceToBeCovered = 0;
                }
                   
                
				distance = a_arrFielderAttributes[i].m_Transform.position - m_vecBallPositionAtT;
				// All fielder-to-ball distances are flat, ignoring height. m_BallFielderDistance
				// is overwritten per fielder, so after the loop it holds the value for the last
				// fielder examined.
				distance.y = 0;
				m_BallFielderDistance = distance.magnitude;
                
                // Early rejection uses the most generous reach, which is running distance without
                // the animation allowance plus the largest skid reach. With reach 7, allowance 1
                // and skid 2 the bound is 8, so a fielder 9 units away is skipped.
                if (m_runningTotalDistanceToBeCovered - CFieldingSetting.m_AvgTransformInAnimation + CFieldingSetting.m_MaxTransformInSkid < m_BallFielderDistance)
                    continue;


                // At catchable height there are two cases: a ball still in the air above the
                // minimum height is a catch candidate, and a bounced ball low enough is a pick-up
                // candidate.
                if (m_vecBallPositionAtT.y <= CFieldingSetting.m_MaxHeightInCatch)
                {
                    if (m_ISGroundShot == false && !isCatchLogicChecked && m_vecBallPositionAtT.y > CFieldingSetting.m_MinHeightInCatch)
                    {
                        distance = a_arrFielderAttributes[i].m_Transform.position - m_vecBallPositionAtT;
                        distance.y = 0;
                        m_BallFielderDistance = distance.magnitude;
                        // An aerial catch must be reachable on foot alone, without the animation
                        // allowance: 7 − 1 = 6 units in the earlier example.
                        if(m_runningTotalDistanceToBeCovered - CFieldingSetting.m_AvgTransformInAnimation >= m_BallFielderDistance)
                        {
                            // Keys cannot repeat. Each fielder index goes through one branch per
                            // step, and any step that adds a candidate ends the search.
                            m_dictFieldingFielders.Add(i, m_BallFielderDistance);
                            v = m_vecBallPositionAtT;
                            v.y = 0;
                            float m_BallFielderDistanceFlat = Vector3.Distance(v, a_arrFielderAttributes[i].m_Transform.position);
                            // These flags are shared across fielders, so when several fielders
                            // qualify in one step they hold the values set by the last one in list
                            // order.
                            m_IsBallCatched = true;
                            m_IsCatchProbability = a_arrFielderAttributes[i].IsCatch;
                            // Within 1 unit flat the ball comes straight to the fielder; otherwise
                            // a caught result leads to the running-catch state.
                            if (m_BallFielderDistanceFlat <= 1.0f)
                            {
                                m_IsBallComingInHand = true;
                                m_FieldingType = LORROTEC.FIELDING_TYPE.STRAIGHT_CATCH;
                            }
                            SetFielderCatchDataForDebug(a_arrFielderAttributes[i].catchProbability, a_arrFielderAttributes[i].catchRandomNo);
                        }
                        
                    }
                    else if (m_ISGroundShot == true && m_vecBallPositionAtT.y <= CFieldingSetting.m_MaxHeightInBounceBall)
                    {
                        distance = a_arrFielderAttributes[i].m_Transform.position - m_vecBallPositionAtT;
                        distance.y = 0;
                        m_BallFielderDistance = distance.magnitude;
                        // A bounced ball may use the full reach, including the animation
                        // allowance.
                        if(m_runningTotalDistanceToBeCovered >= m_BallFielderDistance)
                        {
                            m_dictFieldingFielders.Add(i, m_BallFielderDistance);
                            m_FieldingType = LORROTEC.FIELDING_TYPE.NORMA_FIELDING;
                        }
                        else if(m_Time>CFieldingSetting.m_TimeBufferForSkid && !isBallRested && IsBallAheadOfMe(m_vecBallPositionAtT,a_arrFielderAttributes[i].m_Transform.position) && IsBallInRangeForSlide(m_vecBallPositionAtT))
                        {
                            // Skid reach swaps the animation allowance for m_MaxTransformInSkid,
                            // which matches the early-rejection bound: 7 − 1 + 2 = 8.
                            m_runningTotalDistanceToBeCovered = m_runningTotalDistanceToBeCovered - CFieldingSetting.m_AvgTransformInAnimation + CFieldingSetting.m_MaxTransformInSkid;
                            if (m_runningTotalDistanceToBeCovered >= m_BallFielderDistance)
                            {
                                m_dictFieldingFielders.Add(i, m_BallFielderDistance);
                                m_IsSkid = true;
                                m_FieldingType = LORROTEC.FIELDING_TYPE.SKID;
                            }
                        }
                            
                    }

                }
                else if (m_ISGroundShot == false && m_vecBallPositionAtT.y <= CFieldingSetting.m_maxHeightInJumpCatch && m_Time > CFieldingSetting.m_TimeForJumpcatch)
                {
                    v = m_vecBallPositionAtT;
                    v.y = 0;
                    float ballFielderDistanceFlat = Vector3.Distance(v, a_arrFielderAttributes[i].m_Transform.position);
                    Vector3 tobject = v - a_arrFielderAttributes[i].m_Transform.position;
                    // Vector3.Angle returns an unsigned angle of 0–180 degrees between the
                    // fielder's facing and the flat direction to the ball.
                    float angle = Vector3.Angle(tobject, a_arrFielderAttributes[i].m_Transform.forward);
                    
                    if (ballFielderDistanceFlat <= CFieldingSetting.m_JumpCatchDistanceFromRoot)
                    {
						if(angle < CFieldingSetting.m_maxAngleToCompareInjumpCatch)
						{
							m_IsCatchProbability = a_arrFielderAttributes[i].IsCatch;
							// For a jump catch the stored value is the flat distance to the ball's
							// ground point.
							m_dictFieldingFielders.Add(i, ballFielderDistanceFlat);
							m_IsJumpcatch = true;
							m_FieldingType = LORROTEC.FIELDING_TYPE.JUMP_CATCH;
							SetFielderCatchDataForDebug(a_arrFielderAttributes[i].catchProbability, a_arrFielderAttributes[i].catchRandomNo);
						}
                    }
                }
               
            }

            // The boundary test runs after all fielders are checked and uses flat distance from
            // the world origin. A ball at m_BoundaryCheck therefore ends the search even if
            // candidates were recorded in the same step.
            v = m_vecBallPositionAtT;
            v.y = 0;
            if (v.magnitude >= CGameSettings.m_BoundaryCheck)
            {
                // With no candidates, GetClosestFielder returns 0, so the result names fielder
                // index 0.
                m_FielderIDNearerNotCatchingTheBall = GetClosestFielder();
                LORROTEC.BOUNDARY_RUN_TYPE m_RUN_Type = LORROTEC.BOUNDARY_RUN_TYPE.NONE;
                // Both branches choose the same boundary fielder and differ only in the run type:
                // FOUR if the ball has bounced, SIX otherwise.
                if (m_ISGroundShot)
                {
                    int j = FindNearestBoundaryFielder(m_vecBallPositionAtT);
                    // The list is cleared first because SortedList.Add throws on a duplicate key.
                    m_slNearestRunningFielders.Clear();
                    m_slNearestRunningFielders.Add(0f, j);
                    m_RUN_Type = BOUNDARY_RUN_TYPE.FOUR;
                }
                else
                {
                    int k = FindNearestBoundaryFielder(m_vecBallPositionAtT);
                    m_slNearestRunningFielders.Clear();
                    m_slNearestRunningFielders.Add(0f, k);
                    m_RUN_Type = BOUNDARY_RUN_TYPE.SIX;
                }
                // CanBallBeFielded is passed as false, so a result with no jump-catch or catch
                // flag leads to FielderFourSixState.
                m_FielderAIData = new LORROTEC.CFieldingAIData(m_vecBallPositionAtT, m_Time, m_FielderIDNearerNotCatchingTheBall, false, m_slNearestRunningFielders, m_RUN_Type, m_IsBallCatched, m_IsBallComingInHand, m_BallFielderDistance,m_IsCatchProbability,m_IsSkid,m_IsJumpcatch,isBallRested);

               
                if (m_FielderAIData.IsJumpCatch)
                    FieldingChangeStateToAfterFilderFound(CFieldingState.StateEvents.FielderJumpCatchState, m_FielderAIData);
                else if (m_FielderAIData.ISBallCatched)
                {
                    
                    if (m_IsBallComingInHand)
                        FieldingChangeStateToAfterFilderFound(CFieldingState.StateEvents.FielderCatchingState, m_FielderAIData);
                    else
                        FieldingChangeStateToAfterFilderFound(CFieldingState.StateEvents.FielderRunCatchState, m_FielderAIData);
                        
                }
                else if(m_FielderAIData.CanBallBeFielded)
                        FieldingChangeStateToAfterFilderFound(CFieldingState.StateEvents.FielderRunningState, m_FielderAIData);
                else
                    FieldingChangeStateToAfterFilderFound(CFieldingState.StateEvents.FielderFourSixState, m_FielderAIData);
                m_CanBallBeFielded = true;      
                yield break;
            }

            if (m_dictFieldingFielders.Count > 0)
            {
                int m_FielderPlayerId = GetClosestFielder();
                // A second fielder is chosen as the nearest one other than the chosen fielder, the
                // bowler and the keeper.
                int m_FielderIDForPickingTheBall = FindSecondNearestFielder(m_vecBallPositionAtT, m_FielderPlayerId);
                m_slNearestRunningFielders.Clear();
                m_slNearestRunningFielders.Add(0f, m_FielderIDForPickingTheBall);
               
                
                m_FielderAIData = new LORROTEC.CFieldingAIData(m_vecBallPositionAtT, m_Time, m_FielderPlayerId, true, m_slNearestRunningFielders, BOUNDARY_RUN_TYPE.NONE, m_IsBallCatched, m_IsBallComingInHand, m_BallFielderDistance,m_IsCatchProbability,m_IsSkid,m_IsJumpcatch,isBallRested);

                // Priority order is jump catch, then catch (straight in hand or running), then
                // skid, then normal fielding.
                if (m_FielderAIData.IsJumpCatch)
                    FieldingChangeStateToAfterFilderFound(CFieldingState.StateEvents.FielderJumpCatchState, m_FielderAIData);
                else if (m_FielderAIData.ISBallCatched)
                {
                    if (m_IsBallComingInHand)
                        FieldingChangeStateToAfterFilderFound(CFieldingState.StateEvents.FielderCatchingState, m_FielderAIData);
                    else
                        FieldingChangeStateToAfterFilderFound(CFieldingState.StateEvents.FielderRunCatchState, m_FielderAIData);
                }
                else if (m_FielderAIData.IsSkidField == true)
                    FieldingChangeStateToAfterFilderFound(CFieldingState.StateEvents.FielderSkidRunState, m_FielderAIData);
                else
                    FieldingChangeStateToAfterFilderFound(CFieldingState.StateEvents.FielderNormalFieldingState, m_FielderAIData);

                m_CanBallBeFielded = true;
                yield break;
            }
            else
            {
                // Updated only on steps without a candidate, so the rest test compares consecutive
                // evaluated samples.
                m_PreviousPosition = m_vecBallPositionAtT;
            }
		}

	}

    /// <summary>
    /// Returns the key with the smallest stored distance. On ties the entry enumerated first is
    /// kept, and an empty dictionary gives 0.
    /// </summary>
    int GetClosestFielder()
    {
        int m_Id = 0;
        float m_distance = 0;
        int count = 0;
        foreach (var item in m_dictFieldingFielders)
        {
            if (count == 0)
            {
                m_distance = item.Value;
                m_Id = item.Key;
            }
            else
            {
                if (item.Value < m_distance)
                {
                    m_distance = item.Value;
                    m_Id = item.Key;
                }
            }
            count++;
        }
        
       return m_Id;
    }

    /// <summary>
    /// Set by StartAICalculations; chooses trajectory sampling over projectile prediction in
    /// FindNearestFielder.
    /// </summary>
    private bool m_WKMissedBall;

	/// <summary>
	/// Publishes the result to CGameSettings before adjusting it. CFieldingAIData is a class, so
	/// the collision-time change below is visible through CGameSettings.m_FieldingAIData too.
	/// </summary>
	private void FieldingChangeStateToAfterFilderFound(CFieldingState.StateEvents a_FieldState,LORROTEC.CFieldingAIData a_FieldingAIData)
	{
		CGameSettings.m_FieldingAIData = a_FieldingAIData;
		CFielder m_LocalFielder = a_arrFielderAttributes[a_FieldingAIData.FielderID].m_Transform.GetComponent<CFielder>();
		// If the chosen fielder is not the keeper, the keeper is removed from the fielder list.
		// Otherwise the keeper's own FSM is stopped, the idle animation plays and the keeper is
		// flagged as fielding.
		if (m_LocalFielder.IGPlayer.m_iID != GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.IGPlayer.m_iID) {
			CGameModuleHandler.Instance.RemoveWicketKeeperFromFielderList();
		} else {
			GameModuleHandler.WicketKeeperModuleHandler.ChangeStateTo(CWicketKeeperState.EStateEvents.None);
			GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.PlayAnimationInAnimator (CGameFSM.Instance.AnimationHashIDs.FL_sfielder_idle);
            GameModuleHandler.WicketKeeperModuleHandler.m_bWicketKeeperFielding = true;
		}
        CFieldingSetting.m_IsFieldingAiCalculationDone = true;
        // m_AICalculationTime becomes the current level time minus the value it held on entry.
        CFieldingSetting.m_AICalculationTime = Time.timeSinceLevelLoad - CFieldingSetting.m_AICalculationTime;


        // The collision time is shortened by that amount and clamped at zero. A prediction of 1.2
        // s minus 0.3 s gives 0.9 s, and minus 1.5 s gives 0.
        float collisionTime = a_FieldingAIData.CollisionTime - CFieldingSetting.m_AICalculationTime;
        if (collisionTime < 0)
        {
            collisionTime = 0;
        }
        a_FieldingAIData.CollisionTime = collisionTime;

        CGameFSM.ModuleHandler.FieldingChangeStateTo(a_FieldState, a_FieldingAIData);
	}

    /// <summary>
    /// Compares flat distances from the striker's crease and returns true only when the ball is
    /// strictly farther than the fielder; equal distances give false.
    /// </summary>
    private bool IsBallAheadOfMe(Vector3 ballPos,Vector3 fielderPos)
    {
        Vector3 distance = ballPos - CGameSettings.m_StrikerEndCreasePosition;
        distance.y = 0;
        float ballDistance = distance.magnitude;
        Vector3 distance2 = fielderPos - CGameSettings.m_StrikerEndCreasePosition;
        distance2.y = 0;
        float fielderDistance = distance2.magnitude;
        if (ballDistance > fielderDistance)
            return true;
        return false;
    }

    /// <summary>
    /// True when the flat distance from the origin is strictly between 27 and 90. Vector3 is a
    /// struct, so zeroing y does not change the caller's value.
    /// </summary>
    private bool IsBallInRangeForSlide(Vector3 a_BallPosition)
    {
        a_BallPosition.y = 0;
        if (a_BallPosition.magnitude > 27 && a_BallPosition.magnitude < 90)
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Index 0 is the starting best without the bowler/keeper check, and only indices from 1 onward
	/// skip them. Ties keep the lower index, and an empty list throws.
	/// </summary>
	public int FindNearestBoundaryFielder(Vector3 a_vecBallPos)
	{
		float distance;
		int  fielderID;
        Vector3 dir = a_vecBallPos - a_arrFielderAttributes[0].m_Transform.position;
        dir.y = 0;
        distance = dir.magnitude;
		fielderID = 0;
        
        for (int i = 1; i < a_arrFielderAttributes.Count; i++)
        {
            
            CFielder item = a_arrFielderAttributes[i].m_Transform.GetComponent<CFielder>();
			if (item == GameModuleHandler.BowlingModuleHandler.Bowler || item == GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper) {
				continue;
			}

            dir = a_vecBallPos - a_arrFielderAttributes[i].m_Transform.position;
            dir.y = 0;
			float	fielderDistance = dir.magnitude;
			if (fielderDistance < distance) {
				fielderID = i;
				distance = fielderDistance;
            }
			
		}
		return fielderID;
	}

	/// <summary>
	/// The first eligible fielder sets the baseline through the round flag. If no fielder is
	/// eligible, 0 is returned.
	/// </summary>
	public int FindSecondNearestFielder(Vector3 a_vecBallPos, int a_FieldingPlayerID)
	{
		float distance;
		int  fielderID;
        bool round = true;
        Vector3 dir = a_vecBallPos - a_arrFielderAttributes[0].m_Transform.position;
        dir.y = 0;
		distance = dir.magnitude;
		fielderID = 0;
		CFielder bowler = GameModuleHandler.BowlingModuleHandler.Bowler;

		for (int i = 0; i < a_arrFielderAttributes.Count; i++)
        {
            
			CFielder item = a_arrFielderAttributes[i].m_Transform.GetComponent<CFielder>();
			if(i == a_FieldingPlayerID || item == bowler ||
				item == GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper)
				continue;

            dir = a_vecBallPos - a_arrFielderAttributes[i].m_Transform.position;
            dir.y = 0;
            float fielderDistance = dir.magnitude;
            if (round)
            {
                round = false;
                distance = dir.magnitude;
                fielderID = i;
            }
			if (fielderDistance < distance) {
				fielderID = i;
                distance = fielderDistance;
			}
		}
        return fielderID;
	}

	//Reset all AI parameters
	public void ResetAIParameters()
	{
	   m_Time = 0.0f;
	   m_FielderIDNearerNotCatchingTheBall = 0;
	   m_vecBallPositionAtT = Vector3.zero;
	   m_CanBallBeFielded = false;
       m_ISGroundShot = false;
       isBallRested = false;
       m_IsBallCatched = false;
        isCatchLogicChecked = false;
        m_IsSkid = false;
        m_IsJumpcatch = false;
        m_IsBallComingInHand = false;
        m_IsCatchProbability = false;

        // Starts at (1,1,1), which is about 1.73 from the origin, so the first evaluated sample is
        // compared against that.
        m_PreviousPosition = new Vector3 (1, 1, 1);
		m_dictFieldingFielders.Clear();
    
		// A new instance is created instead of clearing the old one, because the previous result
		// still holds the old list by reference.
		m_slNearestRunningFielders = new SortedList ();
		m_FieldingType = FIELDING_TYPE.NONE;
	    
	}

    /// <summary>
    /// Per-search snapshot of one fielder, with a catch outcome rolled once at construction.
    /// </summary>
    public class FielderAttributes
    {
        public Transform m_Transform;
        public float dexterity;
        public float runningspeed;
        public float catchProbability;
        public bool IsCatch;
        public float catchRandomNo;
        public FielderAttributes(Transform a_Transform, float a_dexterity,float a_runningspeed,float a_CatchProbability)
        {

            m_Transform = a_Transform;
            dexterity = a_dexterity;
            runningspeed = a_runningspeed;
            catchProbability = a_CatchProbability;
            // The range check supplies catchRandomNo, which is shown only on the debug HUD.
            // IsCatch is then rolled again: Random.Range(0, 100) < catchProbability, so a
            // probability of 70 succeeds for draws 0–69. Replay mode always forces a catch.
            IsCatch = CUtilities.IsProbabilityOfNumberLiesInRange(catchProbability, 30, 150, out catchRandomNo);

            int a = Random.Range(0, 100);
            if (a < catchProbability)
            {
                IsCatch = true;
            }
            else
            {
                IsCatch = false;
            }

            if (CGameSettings.ReplayMode)
            {
                IsCatch = true;
            }
        }
    }

    /// <summary>
    /// Adds the debug trail renderer once, only when the debug flag is on and none exists yet;
    /// nothing here removes it later.
    /// </summary>
    public void CheckTrail()
    {
        if(CDebugSettings.Instance.isFieldingAITrailOn && lineRenderer == null)
        {
            lineRenderer = (LineRenderer)gameObject.AddComponent(typeof(LineRenderer));
            lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
            lineRenderer.SetColors(Color.red, Color.yellow);
            lineRenderer.SetWidth(0.2f, 0.2f);
        }
    }


    /// <summary>
    /// Sends catch probability and roll to whichever HUD pages exist. The second cast is direct, so
    /// a page of another type would throw rather than be skipped.
    /// </summary>
    void SetFielderCatchDataForDebug(float a_catching,float a_value)
    {
        CInGameScoreHudPage a_inGameHudPage = (CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum(CUIPage.EUIPageId.INGAME_SCORE_HUD_PAGE)) as CInGameScoreHudPage;
        if (a_inGameHudPage != null)
        {
            a_inGameHudPage.SetFielderCatchData(a_catching, a_value);
        }

        CNewInGameScoreHud a_newInGameHud = (CNewInGameScoreHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        if (a_newInGameHud != null)
        {
            a_newInGameHud.SetFielderCatchData(a_catching, a_value);
        }
    }
}

namespace LORROTEC
{

    /// <summary>
    /// Result of one fielding search, passed to the fielding state machine. RunningFielders and
    /// NearestFieldersList read and write the same list.
    /// </summary>
    public class CFieldingAIData
    {
        //collided point
        private Vector3 m_vecCollisionPoint;
        //collided point time
        private float m_fCollisionTime;
        //Fielder id near the predicted collided point
        private int m_iFielderID;
        //To check, ball can be fielded by fielder or not
        private bool m_CanBallBeFielded;
        //fielders, which are running towards boundary
        private SortedList m_RunningFielders;
        //to check ball will be fielded before the boundary or not
        private bool m_IsFour;
        //to check, is it boundary or six
        private bool m_IsSix;
        //to check is ball cached or not
        private bool m_IsCatch;
        //will be true, if fielder slide
        private bool m_IsSkidField;
        //to check it ball jump catch or not
        private bool m_IsJumpCatch;
        //is ball in the hand
        private bool m_IsBallComingInHand;
        private float m_BallFielderDistance;
        private bool m_IsCatchProbability;
        private bool m_IsBallRested;
        private FIELDING_TYPE m_FieldingType;
        private BOUNDARY_RUN_TYPE m_BoundaryRunType;

        /// <summary>
        /// Leaves every field at its default: no fielder, no boundary and no catch.
        /// </summary>
        public CFieldingAIData() { }
        /// <summary>
        /// Constructor set collision point, collision time, fielder id, RunningFielders and can bel fielded.
        /// </summary>
        public CFieldingAIData(Vector3 a_vecCollisionPoint, float a_fCollisionTime, int a_iFielderID, bool a_CanBallBeFielded, SortedList a_RunningFielders, BOUNDARY_RUN_TYPE a_BoundaryRunType, bool a_IsCatch, bool a_IsBallComingInHand, float a_BallFielderDistance,bool a_IsCatchProbability,bool a_IsSkidField,bool a_IsJumpCatch,bool a_IsBallRested)
        {
            m_vecCollisionPoint = a_vecCollisionPoint;
            m_fCollisionTime = a_fCollisionTime;
            m_iFielderID = a_iFielderID;
            m_CanBallBeFielded = a_CanBallBeFielded;
            m_BoundaryRunType = a_BoundaryRunType;
            // Boundary type NONE leaves both IsFour and IsSix false.
            if (m_BoundaryRunType == BOUNDARY_RUN_TYPE.SIX)
                m_IsSix = true;
            else if (m_BoundaryRunType == BOUNDARY_RUN_TYPE.FOUR)
                m_IsFour = true;

            m_RunningFielders = a_RunningFielders;
            m_IsCatch = a_IsCatch;
            m_IsBallComingInHand = a_IsBallComingInHand;
            m_BallFielderDistance = a_BallFielderDistance;
            m_IsCatchProbability = a_IsCatchProbability;
            m_IsSkidField = a_IsSkidField;
            m_IsJumpCatch = a_IsJumpCatch;
            m_IsBallRested = a_IsBallRested;
        }

        public BOUNDARY_RUN_TYPE BoundaryRunType
        {
            get
            {
                return m_BoundaryRunType;
            }
            set
            {
                m_BoundaryRunType = value;
            }
        }
        public float BallFielderDistance
        {
            get { return m_BallFielderDistance; }
            set { m_BallFielderDistance = value; }
        }
        public Vector3 CollisionPoint
        {
            get
            {
                return m_vecCollisionPoint;
            }
            set
            {
                m_vecCollisionPoint = value;
            }
        }
        public bool CanBallBeFielded
        {
            get
            {
                return m_CanBallBeFielded;
            }
            set
            {
                m_CanBallBeFielded = value;
            }
        }
        public float CollisionTime
        {
            get
            {
                return m_fCollisionTime;
            }
            set
            {
                m_fCollisionTime = value;
            }
        }
        public int FielderID
        {
            get
            {
                return m_iFielderID;
            }
            set
            {
                m_iFielderID = value;
            }
        }
        public bool IsFour
        {
            get { return m_IsFour; }
            set { m_IsFour = value; }
        }
        public bool IsSix
        {
            get { return m_IsSix; }
            set { m_IsSix = value; }
        }
        public SortedList RunningFielders
        {
            get { return m_RunningFielders; }
            set { m_RunningFielders = value; }
        }
        public bool StraightInHand
        {
            get { return m_IsBallComingInHand; }
            set { m_IsBallComingInHand = value; }
        }
        public bool ISBallCatched
        {
            get { return m_IsCatch; }
            set { m_IsCatch = value; }
        }

        public bool IsGonnaCatchAfterProbability
        {
            get { return m_IsCatchProbability; }
            set { m_IsCatchProbability = value; }
        }

        public bool IsSkidField
        {
            get { return m_IsSkidField; }
            set { m_IsSkidField = value; }
        }

        public bool IsJumpCatch
        {
            get { return m_IsJumpCatch; }
            set { m_IsJumpCatch = value; }
        }
        public bool IsBallRested
        {
            get { return m_IsBallRested; }
            set { m_IsBallRested = value; }
        }
        public SortedList NearestFieldersList
        {
            get { return m_RunningFielders; }
            set { m_RunningFielders = value; }
        }
    }
}


/// <summary>
/// Plain data holder pairing an animation name with its catch and throw frames, their positions and
/// a distance; it has no logic.
/// </summary>
public  class FielderAnimationsData
{
    public int m_CatchFrame;
    public int m_ThrowFrame;
    public float m_Distance;
    public string m_animationName = string.Empty;
    public Vector3 m_CatchFrameVector = Vector3.zero;
    public Vector3 m_ThrowFrameVector = Vector3.zero;
}
