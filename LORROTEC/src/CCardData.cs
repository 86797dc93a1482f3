/// <summary>A player card as the card screens hand it on (the superstar-of-the-day card chosen).</summary>
[System.Serializable]
public class CCardData
{
}
