using UnityEngine;

/// <summary>
/// Holds only the in-game pause button, which forwards to the state machine.
/// </summary>
public class CNewPauseButtonPage : RI_UIPage
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPauseButtonClicked()
    {
        CGameFSM.Instance.OnPauseButtonClicked();
    }
}
