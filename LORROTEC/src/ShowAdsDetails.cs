/// <summary>Where and how often one advert placement shows.</summary>
[System.Serializable]
public class ShowAdsDetails
{
}
