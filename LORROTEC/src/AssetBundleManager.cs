using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Loads the stadium scene and the player icons from asset bundles. No bundle can be had in this
/// build: the stadium scene (GameScene_00, the name the scene handler unloads after a match) is
/// loaded as a scene of the build, without its art, and an icon is null (the card keeps the
/// texture it has).
/// </summary>
public class AssetBundleManager
{
    /// <summary>Starts loading the stadium scene, added to the loaded scenes.</summary>
    public AsyncOperation LoadCurrentScene()
    {
        return SceneManager.LoadSceneAsync(CGameSettings.EGameScenes.GameScene_00.ToString(), LoadSceneMode.Additive);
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
