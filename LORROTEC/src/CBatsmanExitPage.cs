/// <summary>NGUI page shown while the out batsman walks off; its next button calls the state back.</summary>
public class CBatsmanExitPage : CUIPage
{
    public delegate void ClickCallBack();

    private ClickCallBack m_CallBack;

    /// <summary>Sets what the next button calls.</summary>
    public void SetCallBack(ClickCallBack a_CallBack)
    {
        m_CallBack = a_CallBack;
    }

    /// <summary>The next button.</summary>
    public void OnNextClicked()
    {
        if (m_CallBack != null)
        {
            m_CallBack();
        }
    }
}
