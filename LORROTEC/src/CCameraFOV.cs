/// <summary>Field of view of a camera preset, kept as the text the preset data holds.</summary>
public class CCameraFOV
{
    /// <summary>The field of view in degrees, as text.</summary>
    public string m_FOV;
}
