/// <summary>
/// Assigns the user a variant of each active A/B test. Stand-in: there is no A/B service to hold
/// the tests' variants, so every user is given the control variant, whose details are empty, and
/// the game's lookups fall back to their own keys.
/// </summary>
public class ABTestManager : Singleton<ABTestManager>
{
    /// <summary>The variant every user gets.</summary>
    public const string CONTROL_VARIANT = "control";

    private ABTestManager()
    {
    }

    /// <summary>Assigns a variant of the named test and hands it to the A/B test data.</summary>
    public void GetABTestData(string a_strActiveABTests)
    {
        ABTestData.Instance.LoadDataCallBack(a_strActiveABTests, CONTROL_VARIANT, new JSON("{}"));
    }
}
