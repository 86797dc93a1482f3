/// <summary>NGUI page shown while a new batsman walks in; its skip button calls the state back.</summary>
public class CBatsmanEntryPage : CUIPage
{
    public delegate void ClickCallBack();

    private ClickCallBack m_CallBack;

    /// <summary>Sets what the skip button calls.</summary>
    public void SetCallBack(ClickCallBack a_CallBack)
    {
        m_CallBack = a_CallBack;
    }

    /// <summary>The skip button.</summary>
    public void OnSkipClicked()
    {
        if (m_CallBack != null)
        {
            m_CallBack();
        }
    }
}
