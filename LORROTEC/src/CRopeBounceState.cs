/*
 * Knocks the ball back off the boundary rope under real physics. SetValues must be called before
 * entry to set the force, which OnEnter applies once as a velocity change, so the ball's mass has
 * no effect.
 */
using UnityEngine;

public class CRopeBounceState : CBallState
{
    Vector3 m_force;
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.RopeBounceState;
    }
    public override void OnEnter()
    {
        base.OnEnter();
        GetBall.GetComponent<Rigidbody>().isKinematic = false;
        GetBall.GetComponent<Collider>().enabled = true;
        GetBall.GetComponent<Rigidbody>().useGravity = true;
        GetBall.GetComponent<Rigidbody>().AddForce(m_force, ForceMode.VelocityChange);
    }



    public override void OnExit()
    {
        base.OnExit();
    }

    public void SetValues(Vector3 aDirection)
    {
        // Seventy percent of the input length goes along the flattened direction and thirty
        // percent goes upward. For example, (3,4,0) becomes the force (2.1,1.5,0).
        Vector3 direction = aDirection;
        direction.Normalize();
        direction.y = 0;

        float magnitude = aDirection.magnitude;
        m_force = direction * magnitude * 0.7f;
        m_force.y = magnitude * 0.3f;
    }

}
