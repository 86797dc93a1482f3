/// <summary>
/// The slot of the module handler (CGameModuleHandler.LevelModule) for the user's levelling
/// over matches. Nothing in the game reads or fills it.
/// </summary>
public class CLevelingModule
{
}
