using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The camera presets of the ground, loaded from an XML text asset in Resources.
/// </summary>
public class CCameraPositionsData
{
    /// <summary>Every preset, in the order of the data.</summary>
    public List<CCamera> m_lstCameras = new List<CCamera>();

    /// <summary>Loads the presets from Resources/a_strId; null when there is no such asset.</summary>
    public static CCameraPositionsData Load(string a_strId)
    {
        TextAsset l_asset = Resources.Load(a_strId, typeof(TextAsset)) as TextAsset;
        if (l_asset == null)
        {
            DebugUtils.Error("CCameraPositionsData: no camera positions at " + a_strId);
            return null;
        }
        using (StringReader l_reader = new StringReader(l_asset.text))
        {
            return (CCameraPositionsData)new XmlSerializer(typeof(CCameraPositionsData)).Deserialize(l_reader);
        }
    }

    /// <summary>The first preset with the id, or null.</summary>
    public CCamera GetCameraPositionByID(CCameraPositionData.ID a_ID)
    {
        return m_lstCameras.Find(a_camera => a_camera.m_ID == a_ID);
    }

    /// <summary>Every preset with the id.</summary>
    public List<CCamera> GetCamerasByID(CCameraPositionData.ID a_ID)
    {
        return m_lstCameras.FindAll(a_camera => a_camera.m_ID == a_ID);
    }
}
