/// <summary>
/// A tour as the game state machine holds it (world tour, world cup, or whichever is being
/// played): the tour and the file it is saved under.
/// </summary>
[System.Serializable]
public class CTourData
{
    /// <summary>The tour.</summary>
    public CWorldTour Tour;
    /// <summary>The name the tour is saved under (SerializedSave).</summary>
    public string m_strSaveName;

    /// <summary>The tour saved under this name, else the fresh one in Resources at this path (null when neither exists).</summary>
    public static CTourData Load(string a_strSaveName, string a_strResourcePath)
    {
        CTourData l_data = new CTourData();
        l_data.m_strSaveName = a_strSaveName;
        if (SerializedSave.FileExist(a_strSaveName))
        {
            SerializedSave.Load<CWorldTour>(a_strSaveName, ref l_data.Tour);
        }
        if (l_data.Tour == null)
        {
            l_data.Tour = CWorldTour.Load(a_strResourcePath);
        }
        return l_data.Tour == null ? null : l_data;
    }

    /// <summary>Saves the tour's progress.</summary>
    public void Save()
    {
        SerializedSave.Save<CWorldTour>(m_strSaveName, Tour);
    }
}
