/*
 * Replays one recorded delivery as a ball-tracking trace. Init places the ball at the first
 * recorded point and picks a colour from the delivery index. Each moveToPoint tweens the ball to
 * the next point and draws a coloured segment. OnReach chains the segments until the points run
 * out or one lies beyond z 10.3, then marks the replay Completed. Trigger contacts along the way
 * set the pitch and wicket verdict strings in game settings.
 */
using UnityEngine;
using System.Collections.Generic;

public class CHawkEye : MonoBehaviour {
	
	public enum Hawkeyestate
	{
		None,
		Started,
		Completed
	}
	
	public GameObject m_Ball;
	public CBallPosition bouncePoint;
	public List<CBallPositionInVector3NTime> m_lstOfBallprojecttilesPoints;
	public int TotalPoints = 0;
	public int CurrentPoints = 0;
    public int m_BatsmanId;
	public Color color;
	public GameObject m_linerender;
	public GameObject m_Parent;

	public Hawkeyestate m_Hawkeyestate;
	
	private float RH_PitchExtreme_xvalue = -1.5463f;
	private float RH_PitchMiddle_xvalue  =  0.1060f;
	private float LH_PitchExtreme_xvalue =  1.5463f;
	private float LH_PitchMiddle_xvalue  = -0.1060f;

	// Use this for initialization
	void Start () {
		if(m_Parent == null)
		{
			m_Parent = new GameObject("Hawkeye_Parent");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// After Init, CurrentPoints is 1, and OnReach increments it before reading, so the first
	/// completed tween moves on to point 2; the tween to point 1 has to be started by the caller.
	/// </summary>
	public void Init(GameObject obj , int i , List<CBallDataVO> m_balldata)
	{
		m_Ball = obj;
		if(m_balldata[i] != null)
		m_lstOfBallprojecttilesPoints = m_balldata[i].m_lstOfPoints;
		
		m_Ball.transform.position = new Vector3(m_lstOfBallprojecttilesPoints[0].m_positionX , m_lstOfBallprojecttilesPoints[0].m_positionY , m_lstOfBallprojecttilesPoints[0].m_positionZ);
		bouncePoint = m_balldata[i].m_bouncePos;
		Debug.Log ("m_BatsmanId - "+m_balldata[i].m_BatsmanId);

        this.m_BatsmanId = m_balldata[i].m_BatsmanId;
        
		TotalPoints = m_balldata[i].m_lstOfPoints.Count;
		CurrentPoints = 1;
		
		// Colours cycle every six deliveries in the same order as the six ball markers on the
		// replay page. For example, index 7 gives 7 % 6 = 1, which is blue.
		if(i> 5)
		{
			i = i%6;
		}
		
		switch(i)
		{
			case 0 : color = Color.green;
				break;
			case 1 :color = Color.blue;
				break;
			case 2 :color = Color.red;
				break;
			case 3 :color = Color.yellow;
				break;
			case 4 :color = Color.cyan;
				break;
			case 5 :color = Color.gray;
				break;
		}
	}

	public void moveToPoint(GameObject obj , Vector3 position , float time)
	{
		// When the linear move finishes, iTween calls OnReach on this object, which starts the
		// next segment.
		iTween.MoveTo(obj , iTween.Hash("position" , position ,"time" , time , "easeType" , iTween.EaseType.linear ,  "oncomplete" , "OnReach","oncompletetarget" , this.gameObject));

		// Each segment gets its own line renderer and a new unlit material in the delivery colour,
		// and is parented under m_Parent, which is created here if it is missing.
		GameObject ob = (GameObject) Instantiate( m_linerender);
		LineRenderer linerenderer = ob.GetComponent<LineRenderer>();
		linerenderer.SetPosition(0 ,obj.transform.position);
		linerenderer.SetPosition(1 ,position);
		linerenderer.startWidth = 0.1f;
		linerenderer.endWidth = 0.1f;
		linerenderer.startColor = color;
		linerenderer.endColor = color;
		
		Material material = new Material(Shader.Find("Unlit/Color"));
		material.color = color;
		
		linerenderer.material = material;
		if(m_Parent != null)
		{
			linerenderer.transform.parent = m_Parent.transform;
		}
		else
		{
			m_Parent = new GameObject("Hawkeye_Parent");
			linerenderer.transform.parent = m_Parent.transform;
		}
	}

	public void OnReach()
	{
		CurrentPoints++;
		if(CurrentPoints < m_lstOfBallprojecttilesPoints.Count && m_lstOfBallprojecttilesPoints[CurrentPoints].m_positionZ <= 10.3f)
		{
			// The recorded gap is divided by 10, so the replay runs ten times faster than
			// recorded: stamps 0.50 and 0.80 give a 0.03-second tween.
			float time = m_lstOfBallprojecttilesPoints[CurrentPoints].m_time - m_lstOfBallprojecttilesPoints[CurrentPoints-1].m_time;
			time = time/10;
			moveToPoint(m_Ball , new Vector3(m_lstOfBallprojecttilesPoints[CurrentPoints].m_positionX,m_lstOfBallprojecttilesPoints[CurrentPoints].m_positionY ,m_lstOfBallprojecttilesPoints[CurrentPoints].m_positionZ) ,time);
		}
		else
		{
			// If no stumps trigger set a wicket verdict during the trace, the verdict becomes
			// MISSING.
			if(CGameSettings.Wicket == string.Empty)
			{
				CGameSettings.Wicket = "MISSING";
			}
			m_Hawkeyestate = Hawkeyestate.Completed;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		Debug.Log("other "+other.name);
        if (other.name == "Striker Stumps")
        {
            Debug.Log("other " + other.name);
        }
        Debug.Log("m_BatsmanId - " + m_BatsmanId);
		// The batting hand decides the side verdicts: the two side markers swap OUTSIDE OFF and
		// OUTSIDE LEG for a left-hander. The middle marker and both stump names give IN-LINE and
		// HITTING for either hand, and any other collider name changes nothing.
		CIGModelPlayer player = CGameFSM.Instance.PlayerData.GetPlayerData(m_BatsmanId);

		Debug.Log("player.PlayerModelDetail.BattingHand - "+player.PlayerModelDetail.BattingHand);

		if(player.PlayerModelDetail.BattingHand == EBattingHand.RH)
		{
			switch(other.name)
			{
			case "PitchRef_off":
				CGameSettings.pitch = "OUTSIDE OFF";
				break;
			case "PitchRef_ON" :
				CGameSettings.pitch = "OUTSIDE LEG";
				break;
			case "PitchRef":
				CGameSettings.pitch = "IN-LINE";
				break;
            case "Stmp2":
			case "Striker Stumps" :
				CGameSettings.Wicket = "HITTING";
				break;
			}

		Debug.Log("RH CGameSettings.Wicket "+CGameSettings.Wicket);
		Debug.Log("RH CGameSettings.pitch  "+CGameSettings.pitch);
	}
	else
	{
		switch(other.name)
		{
			case "PitchRef_off":
				CGameSettings.pitch = "OUTSIDE LEG";
				break;
			case "PitchRef_ON" :
				CGameSettings.pitch = "OUTSIDE OFF";
				break;
			case "PitchRef":
				CGameSettings.pitch = "IN-LINE";
				break;
            case "Stmp2":
            case "Striker Stumps":
				CGameSettings.Wicket = "HITTING";
				break;
			}

		Debug.Log("LH CGameSettings.Wicket "+CGameSettings.Wicket);
		Debug.Log("LH CGameSettings.pitch  "+CGameSettings.pitch);

	}
}
	
	
}
