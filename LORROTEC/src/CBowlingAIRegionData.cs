/// <summary>
/// Holder of the bowling AI's regions in the match scene: when started it has the bowling module
/// handler load the AI's pitching grids and the pitching regions they map to.
/// </summary>
public class CBowlingAIRegionData : CObjectBehaviour
{
    protected override void OnStart()
    {
        base.OnStart();
        CGameModuleHandler.Instance.BowlingModuleHandler.LoadBowlingAIData2();
    }
}
