/// <summary>One game mode in which the sale popup may show.</summary>
[System.Serializable]
public class Modes
{
}
