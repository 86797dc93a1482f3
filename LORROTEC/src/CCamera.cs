/// <summary>
/// A camera preset: where the camera stands, how it is turned and its field of view, under the id
/// the camera states ask for.
/// </summary>
public class CCamera
{
    /// <summary>Which preset this is.</summary>
    public CCameraPositionData.ID m_ID;
    public CCameraFOV m_CameraFOV = new CCameraFOV();
    public CCameraPosition m_CameraPosition = new CCameraPosition();
    public CCameraRotation m_CameraRotation = new CCameraRotation();
}
