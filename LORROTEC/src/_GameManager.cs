/*
 * Switches between menu screens by deactivating one panel GameObject and activating another. Each
 * public method performs one fixed transition between two panels. The panels are fields set in the
 * Unity inspector, and the only state kept is their active flags. Nothing checks which panel is
 * currently visible, so a call shows its target even if some other panel is still active.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class _GameManager : MonoBehaviour {

    /// <summary>
    /// Panel roots assigned in the inspector; a transition that reaches an unassigned field throws
    /// instead of switching.
    /// </summary>
    public GameObject _LoadingScene;
    public GameObject _StartPlayerSelection;
    public GameObject _selectionMode;
    public GameObject _playersSelection;
    public GameObject _totalPlayersPanel;
    public GameObject _playingElevenPanel;
    public GameObject _mainMenuPanel;
    public GameObject _quickmatch;
    public GameObject _upgradeMenuBeforeMatch;
    public GameObject _liveScenario;
    public GameObject _store;
    public GameObject _teamManagement;
    public GameObject _notEnoghCoins;
    public GameObject _mileStone;
    public GameObject _swapping;
    public GameObject _playerUpgrade;
    public GameObject _fatigueOut;
    public GameObject _teamUpgrade;

    /// <summary>
    /// Shows _StartPlayerSelection, not _selectionMode; _selectionMode is only switched off later
    /// by selectionToPlayersSelection.
    /// </summary>
    public void loadingSceneToSelectionMode() {
        _LoadingScene.SetActive(false);
        _StartPlayerSelection.SetActive(true);
    }
    public void selectionToPlayersSelection() {
        _selectionMode.SetActive(false);
        _playersSelection.SetActive(true);
    }
    /// <summary>
    /// This method and playingEToTotalPlayers are exact inverses, so the two panels can be swapped
    /// back and forth any number of times.
    /// </summary>
    public void totalPlayersToPlayingE() {
        
        _totalPlayersPanel.SetActive(false);
        _playingElevenPanel.SetActive(true);
    }
    public void playingEToTotalPlayers() {
        
        _playingElevenPanel.SetActive(false);
        _totalPlayersPanel.SetActive(true);
    }
    /// <summary>
    /// Going from the playing-eleven panel to the main menu leaves _totalPlayersPanel in whatever
    /// state it already had.
    /// </summary>
    public void playingEToMainMenu() {

        _playingElevenPanel.SetActive(false);
        _mainMenuPanel.SetActive(true);
    }
    /// <summary>
    /// Each mainMenuTo method hides the main menu first and then shows one destination panel.
    /// </summary>
    public void mainMenuToTeamManagement() {
        
        _mainMenuPanel.SetActive(false);
        _teamManagement.SetActive(true);
    }
    public void mainMenuToStore() {
        
        _mainMenuPanel.SetActive(false);
        _store.SetActive(true);
    }
    public void mainMenuToQuickmatch() {
        
        _mainMenuPanel.SetActive(false);
        _quickmatch.SetActive(true);
    }
    public void mainMenuToLiveScenario() {
        
        _mainMenuPanel.SetActive(false);
        _liveScenario.SetActive(true);
    }
    public void quickMatchToMainmenu() {
        
        _quickmatch.SetActive(false);
        _mainMenuPanel.SetActive(true);
    }
    /// <summary>
    /// From quick match the flow can move forward to the pre-match upgrade panel instead of
    /// returning to the main menu.
    /// </summary>
    public void quickMatchToUpgradeSceneBeforeMatch() {
        
        _quickmatch.SetActive(false);
        _upgradeMenuBeforeMatch.SetActive(true);
    }
    public void liveScenarioToMainMenu() {
        
        _liveScenario.SetActive(false);
        _mainMenuPanel.SetActive(true);
    }
    public void storeToMainMenu() {
        
        _store.SetActive(false);
        _mainMenuPanel.SetActive(true);
    }
}
