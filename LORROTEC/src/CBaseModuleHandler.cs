/*
 * Acts as a base component for module handlers, tagged by an EModuleHandler value that stays None
 * until set. Awake runs the overridable Initialize. The avatar coroutines yield once and end
 * unless overridden. On destruction the handler removes itself from the CGameModuleHandler
 * singleton's list.
 */
using UnityEngine;
using System.Collections;

public class CBaseModuleHandler : CObjectBehaviour{

    public int listindex;
    public enum EModuleHandler
    { 
        None = 0,
        InGameModule,
        CameraModule,
        FieldingModule,
        WicketKeeperModule,
        UmpireModule,
        BatsmanModule,
        StumpsModule
    }

    private EModuleHandler m_eModuleHandler = EModuleHandler.None;

    public EModuleHandler ModuleHandlerType
    {
        get
        {
            return m_eModuleHandler;
        }
        set
        {
            m_eModuleHandler = value;
        }
    }

    CGameModuleHandler m_GameModuleHandler = null;
    public CGameModuleHandler GameModuleHandler
    {
        get
        {
            // Fetches the singleton on first access and caches it in the field for later calls.
            if (m_GameModuleHandler == null)
                m_GameModuleHandler = CGameModuleHandler.Instance;
            return m_GameModuleHandler;
        }
    }
    protected override void OnStart()
    { 
        base.OnStart();
    }

    protected override void OnStop()
    { 
        base.OnStop();
    }
    void Awake()
    {
        Initialize();
    }
    public virtual void Initialize()
    {
        
    }

    public virtual IEnumerator SetupAvatar()
    { 
        // The default body yields null once and ends, so callers get a working enumerator even
        // without an override.
        yield return null; 
    }

    public virtual IEnumerator Resume_SetupAvatar()
    {
        yield return null;
    }

    public virtual IEnumerator SetupAvatarForNets()
    {
        yield return null; 
    }

    public virtual void DestroyAvatar()
    {

    }

    void OnDestroy()
    {
        CGameModuleHandler.Instance.RemoveModuleHandlerFromList(this);
    }
}
