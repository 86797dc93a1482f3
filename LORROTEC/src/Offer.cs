/// <summary>One item offered by the sale popup.</summary>
[System.Serializable]
public class Offer
{
}
