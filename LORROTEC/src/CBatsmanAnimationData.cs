/*
 * Describes one batsman animation by its clip, shot type, hit frame, hit position, shot direction
 * and grid cell. It also holds two flag lists, and InitializeList sizes them from data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

public class CBatsmanAnimationData
{
	public CAnimationEnums.BatsmanAnimation m_Animation;
	public CBatsmanShotAnimationType.BatsmanShotAnimationType m_eShotAnimationType;
	public int m_HitFrameNumber;
	public Vector3 m_HitPosition;
	public Vector3 m_vShotDirection;
	public CAnimationEnums.GridRegion m_GridRegion;

	/// <summary>
	/// Flags per batsman region.
	/// </summary>
    public List<bool> m_LstRegion;
	/// <summary>
	/// Flags per shot type.
	/// </summary>
    public List<bool> m_LstShotType;

	public void InitializeList()
	{
		// The region file must exist as a TextAsset under Resources at this path; if Load returns
		// null, reading xmlAsset.text throws.
		TextAsset xmlAsset = Resources.Load(CGameSettings.BatsmanRegionFilePath, typeof(TextAsset)) as TextAsset;
		List<CBatsmanRegionData> BatsmanRegionDatas;

		XmlSerializer serializer = new XmlSerializer(typeof(List<CBatsmanRegionData>));
		using (TextReader reader = new StringReader(xmlAsset.text))
		{
			BatsmanRegionDatas = serializer.Deserialize(reader) as List<CBatsmanRegionData>;
		}

		m_LstRegion = new List<bool> ();
		// Adds one false flag per deserialized region entry, so a file listing eight regions gives
		// eight flags.
		for(int i = 0; i < BatsmanRegionDatas.Count; i++)
		{
			m_LstRegion.Add (false);
		}

		m_LstShotType = new List<bool>();

		// Adds one false flag per named EShotType value.
		for(int i = 0; i < System.Enum.GetNames(typeof(CGameSettings.EShotType)).Length; i++)
		{
			m_LstShotType.Add (false);
		}
	}
}
