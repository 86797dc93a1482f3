/*
 * Page whose skip click forwards to the game state machine's callback.
 */
using UnityEngine;

public class CStadiumViewPage : CUIPage {

    //=========================================================================
    void OnClickSkip()
    {
        GameFSM.StadiumViewClickSkipCallback ();
    }
}
