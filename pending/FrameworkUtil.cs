// Declarations of the game's own classes and members that no file defines yet, inferred from
// their callers (../shared/gaps.md lists the same, with every user). Nothing here is written:
// each body throws NotImplementedException, and each comment names the callers it came from.
// When a class is written for real, in its own file beside the game's code, it leaves this file;
// the game is whole when this file is gone.
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
namespace LORROTEC
{
    public enum BOUNDARY_RUN_TYPE { 
        NONE,
        FOUR,
        SIX,
    }
    public enum FIELDING_TYPE { 
        STRAIGHT_CATCH,
        NORMA_FIELDING,
        SKID,
        JUMP_CATCH,
        NONE,
    }
}

// ---- framework: utilities and the rest
public enum SoundType { 
        sfx_cricket_inGame_ball_hit_batsman_01,
        sfx_cricket_inGame_missball_swoosh,
        sfx_cricket_inGame_ball_hit_pitch_01,
        None,
        sfx_cricket_inGame_edgeshot_01,
        sfx_cricket_inGame_bat_hit_ball_03_PerfectShot,
        sfx_cricket_inGame_bat_hit_ball_GoodShot,
        sfx_cricket_inGame_bat_hit_ball_02_FairShot,
        sfx_cricket_inGame_driveshot_01_1_BadShot,
        old_button_over_effect,
        sfx_cricket_inGame_wideball_01,
        sfx_cricket_inGame_crowd_cheer_wicket_01,
        cheerleader,
        sfx_cricket_procricket_button_press1_03,
        sfx_cricket_inGame_crowd_01_lp,
        sfx_cricket_inGame_crowd_cheer_outfield_01,
    }
public partial class CGameSoundManager : UnityEngine.MonoBehaviour { 
        public enum CommentaryType { bowled, freehit, wideball, lbw, runout, noball, byerun, hattrick, cheerleader, onerun, tworun, treerun, teamhalfcentury, teamcentury, teamdoublecentury, teamtripelcentury, halfcentury, century, doublecentury, batsmenentry, fieldersenrty, six, four, } // 39x e.g. CBeforeResetForNextBall.cs:535 CGameSoundManager.CommentaryType.bowled
        public static global::CGameSoundManager GetSoundManagerInstance() { throw new System.NotImplementedException(); } // 28x e.g. CFTUEStarterPackState.cs:58 CGameSoundManager.GetSoundManagerInstance()
        public void PlaySound(global::SoundType old_button_over_effect) { throw new System.NotImplementedException(); } // 8x e.g. CGameFSM.cs:206 SoundManager.PlaySound(SoundType.sfx_cricket_procricket_button_pre
        public void PlaySound(global::SoundType old_button_over_effect, float a1, float a2) { throw new System.NotImplementedException(); } // 8x e.g. CGameFSM.cs:206 SoundManager.PlaySound(SoundType.sfx_cricket_procricket_button_pre
        public enum LanguageType { English, Hindi, } // 9x e.g. CGameSettings.cs:1288 (CGameSoundManager.LanguageType)value
        public bool m_PlaySound; // 11x e.g. CNewPauseMenuPage.cs:170 p_SoundManagerInstance.m_PlaySound = false
        public bool m_PlayMusic; // 11x e.g. CNewPauseMenuPage.cs:198 p_SoundManagerInstance.m_PlayMusic = false
        public void PlayBackgroundMusic() { throw new System.NotImplementedException(); } // 4x e.g. CNewPauseMenuPage.cs:201 p_SoundManagerInstance.PlayBackgroundMusic()
        public void ToggleMusic() { throw new System.NotImplementedException(); } // 2x e.g. CNewPauseMenuPage.cs:229 p_SoundManagerInstance.ToggleMusic()
        public void StopSound(global::SoundType sfx_cricket_inGame_crowd_01_lp) { throw new System.NotImplementedException(); } // 1x e.g. CPauseMenuPage.cs:251 p_SoundManagerInstance.StopSound(SoundType.sfx_cricket_inGam
    
        public global::CGameSoundManager.LanguageType m_LanguageType; // 11x e.g. CGameSettings.cs:1288 CGameFSM.Instance.SoundManager.m_LanguageType = (CGameSound
    
        public void PlaySound(global::SoundType soundToPlay, global::UnityEngine.Vector3 a_AudioSourcePos) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:100 [overload] { p_SoundManagerInstance.PlaySound(soundToPlay, a_Audio
        public void StopBackgroundMusic() { throw new System.NotImplementedException(); } // 1x e.g. CLoadingState.cs:28 GameFSM.p_SoundManagerInstance.StopBackgroundMusic()
    }
public partial class StringCipher { }
public static partial class MatchInnings {
        public static global::CGameSettings.EMatchInnings FIRST_INNING; // compared with CGameSettings.ECurrentInning (type CGameSettings.EMatchInnings)
    }
public enum EPackType { 
        SilverCardPack,
        GoldCardPack,
        PlatinumCardPack,
        LegendaryCardPack,
    }
public partial class CEventsManager : UnityEngine.MonoBehaviour { 
        public static global::CEventsManager Instance; // 2x e.g. CEventsProgressState.cs:54 CEventsManager.Instance.TournamentOverSanityCheck
        public void ClearEvents() { throw new System.NotImplementedException(); } // 1x e.g. EventsData.cs:111 MBSingleton<CEventsManager>.Instance.ClearEvents()
        public void AddEvent(global::CEventBase l_objInstance) { throw new System.NotImplementedException(); } // 1x e.g. EventsData.cs:114 MBSingleton<CEventsManager>.Instance.AddEvent(l_objInstance)
        public string ObjectToJsonUserProfile() { throw new System.NotImplementedException(); } // 1x e.g. StorageManager.cs:376 MBSingleton<CEventsManager>.Instance.ObjectToJsonUserProfile
        public void TriggerMatch(object m_UserTeamId, object m_opponentTeamId) { throw new System.NotImplementedException(); } // 1x e.g. CSceneLoadingHandler.cs:889 MBSingleton<CEventsManager>.Instance.TriggerMatch(CDat
    
        public void TournamentOverSanityCheck() { throw new System.NotImplementedException(); } // 1x e.g. CEventsProgressState.cs:54 CEventsManager.Instance.TournamentOverSanityCheck()
        public int GetPlayingCountryId() { throw new System.NotImplementedException(); } // 1x e.g. CEventsProgressState.cs:57 CEventsManager.Instance.GetPlayingCountryId()
    }
public partial class UploadManager : UnityEngine.MonoBehaviour { 
        public void LoadTableData(string a0, global::NetworkCall loadingBowlingAIdata) { throw new System.NotImplementedException(); } // 2x e.g. BowlingAIXMLdata.cs:61 MBSingleton<UploadManager>.Instance.LoadTableData("BowlingA
        public void LoadMasterTableData() { throw new System.NotImplementedException(); } // 1x e.g. MasterTableData.cs:95 MBSingleton<UploadManager>.Instance.LoadMasterTableData ()
    }
public partial class ABTestManager { 
        public void GetABTestData(string activeABTests) { throw new System.NotImplementedException(); } // 1x e.g. ABTestData.cs:122 Singleton<ABTestManager>.Instance.GetABTestData(VersionData.Inst
    }
