/// <summary>
/// Simulation of a bowled ball's flight. The batted-ball flight state keeps a reference slot for
/// it but uses nothing of it, so it has no members.
/// </summary>
public class CBowlingSimulation
{
}
