/// <summary>
/// The game's loading page (NGUI): a loading text, hidden until the network loading asks for it,
/// whose dots run while the page is shown.
/// </summary>
public class CLoadingPage : CUIPage
{
    /// <summary>The loading text; its object is shown by the network loading state.</summary>
    public UILabel m_LoadingText;
    /// <summary>Seconds between dots.</summary>
    public float m_fDotInterval = 0.5f;
    private float m_fTime;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.GameLoading;
    }

    protected override void OnStart()
    {
        base.OnStart();
        m_fTime = 0f;
        m_LoadingText.gameObject.SetActive(false);
    }

    /// <summary>"LOADING" with one to three dots, one more each interval.</summary>
    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        m_fTime += a_fDeltaTime;
        m_LoadingText.text = "LOADING" + new string('.', 1 + (int)(m_fTime / m_fDotInterval) % 3);
    }
}
