using System.Globalization;

/// <summary>
/// The user's purse and store flags. Its record ("pro1") is "silver,gold,cardBattleInventoryGiven;"
/// where silver is the dust currency.
/// </summary>
[System.Serializable]
public class CInventoryUserProfile
{
    public int Gold;
    public float Dust;
    /// <summary>Whether the card battle inventory was granted; until then the main menu offers it.</summary>
    public bool IsCardBattleInventoryGiven;

    public CInventoryUserProfile(int a_iGold, float a_fDust)
    {
        Gold = a_iGold;
        Dust = a_fDust;
    }

    /// <summary>The profile from its record; an empty record gives an empty purse.</summary>
    public static CInventoryUserProfile FromString(string a_strRecord)
    {
        string[] l_arrFields = (a_strRecord ?? string.Empty).Split(';')[0].Split(',');
        if (l_arrFields.Length < 2)
        {
            return new CInventoryUserProfile(0, 0f);
        }
        CInventoryUserProfile l_profile = new CInventoryUserProfile(int.Parse(l_arrFields[1]), float.Parse(l_arrFields[0], CultureInfo.InvariantCulture));
        l_profile.IsCardBattleInventoryGiven = l_arrFields.Length > 2 && l_arrFields[2] == "1";
        return l_profile;
    }

    /// <summary>Takes the gold spent; the caller has checked the balance.</summary>
    public void DeductGold(int a_iGold)
    {
        Gold -= a_iGold;
    }

    /// <summary>The profile's record.</summary>
    public string GetString()
    {
        return Dust.ToString(CultureInfo.InvariantCulture) + "," + Gold + "," + (IsCardBattleInventoryGiven ? "1" : "0") + ";";
    }
}
