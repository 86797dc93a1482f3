/*
 * Holds scene references to a bat's skinned mesh, root bone and tip bone.
 */
using UnityEngine;

public class CBat : CObjectBehaviour
{
	public SkinnedMeshRenderer m_SkinnedMeshRenderer;
	public GameObject m_RootBone;
	public Transform m_BatBoneTip;
}
