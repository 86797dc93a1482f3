using UnityEngine;

/// <summary>
/// Loading page that holds the progress bar image and its percentage and text labels, for other
/// code to drive.
/// </summary>
public class CNewLoadingPage : RI_UIPage
{
    [SerializeField]
    public UnityEngine.UI.Text m_textProgressBarPer;

    [SerializeField]
    public UnityEngine.UI.Text m_textProgressBarText;

    [SerializeField]
    public UnityEngine.UI.Image m_ProgressBar;
 
    // Use this for initialization
    void Start ()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
    }
}
