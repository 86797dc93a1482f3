using UnityEngine;

/// <summary>
/// Loads the stadium scene and the player icons from asset bundles. No bundle can be had in this
/// build, so each load reports its asset as absent the way the callers test for it: the scene
/// operation is null (the loading bar skips it, a coroutine yielding it waits one frame) and an
/// icon is null (the card keeps the texture it has).
/// </summary>
public class AssetBundleManager
{
    /// <summary>Starts loading the current stadium scene; null, as no stadium bundle can be loaded.</summary>
    public AsyncOperation LoadCurrentScene()
    {
        DebugUtils.Warning("AssetBundleManager: no stadium bundle for stadium " + CGameSettings.CurrentStadiumID + "; the scene is not loaded");
        return null;
    }

    /// <summary>The icon of the player with this id; null, as no icon bundle can be loaded.</summary>
    public Texture2D GetPlayerIcon(string a_strPlayerId)
    {
        return null;
    }

    /// <summary>Unloads the loaded icon bundles; none are ever loaded.</summary>
    public void ReleaseImageAssets()
    {
    }
}
