/*
 * Component holding a version, master type and word array for the abusive-data master;
 * setDefaultData copies them in from an AbusiveData and setAbusiveData writes them back to one
 * passed by ref.
 */
using UnityEngine;

public class DefaultAbusiveData : MonoBehaviour {

    public int m_iVersion = 0;
    
    public string[] m_strAbusiveDataArray;
    
    public  MasterBase.EMasterType m_masterType = MasterBase.EMasterType.Abusive;
    
    /// <summary>
    /// Reads and replaces m_strAbusiveDataArray directly.
    /// </summary>
    public string[] AbusiveDataArray
    {
        get
        {
            return m_strAbusiveDataArray;
        }
        set
        {
            m_strAbusiveDataArray = value;
        }
    }
    
    public void setDefaultData(AbusiveData adata)
    {
        m_iVersion = adata.Version;
        m_masterType = adata.MasterType;
        m_strAbusiveDataArray = adata.AbusiveDataArray;
    }
    
    public  void setAbusiveData(ref AbusiveData adata)
    {
        adata.Version = m_iVersion;
        adata.MasterType = m_masterType;
        adata.AbusiveDataArray = m_strAbusiveDataArray;
    }
}
