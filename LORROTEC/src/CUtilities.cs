using System;
using System.Collections.Generic;
using System.Globalization;
using LitJson;
using UnityEngine;

/// <summary>
/// Helpers shared by the game: weighted random picks, range mapping, number text, JSON to and from
/// dictionaries, and the conversion of positions authored in the animation tools.
/// </summary>
public static class CUtilities
{
    /// <summary>
    /// Maps a value linearly from one range onto another, without clamping, e.g. 70 in 40..100
    /// onto 7..11 gives 9. An empty source range gives the start of the target range.
    /// </summary>
    public static float NormaliseInRange(float a_fValue, float a_fInMin, float a_fInMax, float a_fOutMin, float a_fOutMax)
    {
        if (a_fInMax == a_fInMin)
        {
            return a_fOutMin;
        }
        return a_fOutMin + (a_fValue - a_fInMin) / (a_fInMax - a_fInMin) * (a_fOutMax - a_fOutMin);
    }

    /// <summary>The enum value of this name (case ignored); a name that is not one throws.</summary>
    public static T ConvertStringToEnum<T>(string a_strName) where T : struct
    {
        return (T)Enum.Parse(typeof(T), a_strName.Trim(), true);
    }

    /// <summary>
    /// Converts a position from the bowling animation data (authored Z-up in centimetres) into
    /// Unity's Y-up, left-handed metres.
    /// </summary>
    public static Vector3 ConvertObreVexVectorsToUnityVectors(Vector3 a_vPosition)
    {
        return new Vector3(-a_vPosition.x, a_vPosition.z, -a_vPosition.y) / 100f;
    }

    /// <summary>
    /// Converts a position from the wicket-keeper animation data (authored Y-up, right-handed, in
    /// centimetres) into Unity's left-handed metres.
    /// </summary>
    public static Vector3 ConvertMartinThomasVectorsToUnityVectors(Vector3 a_vPosition)
    {
        return new Vector3(-a_vPosition.x, a_vPosition.y, a_vPosition.z) / 100f;
    }

    /// <summary>
    /// Picks one key at random, each with a chance of its weight over the sum of the weights (all
    /// keys alike when no weight is positive).
    /// </summary>
    public static string ProbabilityGenerator(List<KeyValuePair<string, double>> a_lstWeights)
    {
        return PickWeighted(a_lstWeights);
    }

    /// <summary>Picks one card tier at random, each with a chance of its weight over the sum of the weights.</summary>
    public static int ProbabilityGeneratorForCards(List<KeyValuePair<int, double>> a_lstWeights)
    {
        return PickWeighted(a_lstWeights);
    }

    /// <summary>
    /// Draws a number between a_iMin and a_iMax into a_fRandomNo and says whether it is below the
    /// probability, e.g. a probability of 90 against 30..150 is met by half the draws.
    /// </summary>
    public static bool IsProbabilityOfNumberLiesInRange(float a_fProbability, int a_iMin, int a_iMax, out float a_fRandomNo)
    {
        a_fRandomNo = UnityEngine.Random.Range((float)a_iMin, (float)a_iMax);
        return a_fRandomNo < a_fProbability;
    }

    /// <summary>The number with two decimals, e.g. 133.333 gives "133.33".</summary>
    public static string RoundToTwoDecimalPlaces(float a_fValue)
    {
        return a_fValue.ToString("F2", CultureInfo.InvariantCulture);
    }

    /// <summary>The number with one decimal, e.g. 142.57 gives "142.6".</summary>
    public static string RoundToOneDecimalPlace(float a_fValue)
    {
        return a_fValue.ToString("F1", CultureInfo.InvariantCulture);
    }

    /// <summary>The rotation that turns the transform to face the target, staying upright.</summary>
    public static Quaternion GetRotationForLookAt(Vector3 a_vTarget, Transform a_transform)
    {
        Vector3 l_vDirection = a_vTarget - a_transform.position;
        l_vDirection.y = 0f;
        if (l_vDirection.sqrMagnitude < 1e-8f)
        {
            return a_transform.rotation;
        }
        return Quaternion.LookRotation(l_vDirection);
    }

    /// <summary>Frees the assets nothing uses any more, then collects garbage.</summary>
    public static void ReleaseMemory()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>The first component of this type on a child (active or not) of the given name; null when none.</summary>
    public static T FindComponentsInChildren<T>(GameObject a_parent, string a_strName) where T : Component
    {
        foreach (T l_component in a_parent.GetComponentsInChildren<T>(true))
        {
            if (l_component.gameObject.name == a_strName)
            {
                return l_component;
            }
        }
        return null;
    }

    /// <summary>A JSON object of string values, e.g. {"uid":"u1","inv":"1,2"}.</summary>
    public static string DictionaryToJson(Dictionary<string, string> a_dicValues)
    {
        return JsonMapper.ToJson(a_dicValues);
    }

    /// <summary>
    /// The members of a JSON object: objects as dictionaries, arrays as lists, numbers as int,
    /// long or double, and strings and bools as they are. Text that holds no JSON object gives
    /// null; text that is not JSON throws.
    /// </summary>
    public static Dictionary<string, object> ParseJSON(string a_strText)
    {
        if (string.IsNullOrWhiteSpace(a_strText))
        {
            return null;
        }
        return ToPlainValue(JsonMapper.ToObject(a_strText)) as Dictionary<string, object>;
    }

    private static object ToPlainValue(JsonData a_data)
    {
        if (a_data == null)
        {
            return null;
        }
        if (a_data.IsObject)
        {
            Dictionary<string, object> l_dicMembers = new Dictionary<string, object>();
            foreach (string l_strKey in a_data.Keys)
            {
                l_dicMembers[l_strKey] = ToPlainValue(a_data[l_strKey]);
            }
            return l_dicMembers;
        }
        if (a_data.IsArray)
        {
            List<object> l_lstItems = new List<object>();
            for (int l_iIndex = 0; l_iIndex < a_data.Count; l_iIndex++)
            {
                l_lstItems.Add(ToPlainValue(a_data[l_iIndex]));
            }
            return l_lstItems;
        }
        if (a_data.IsString) return (string)a_data;
        if (a_data.IsBoolean) return (bool)a_data;
        if (a_data.IsInt) return (int)a_data;
        if (a_data.IsLong) return (long)a_data;
        if (a_data.IsDouble) return (double)a_data;
        return null;
    }

    private static TKey PickWeighted<TKey>(List<KeyValuePair<TKey, double>> a_lstWeights)
    {
        double l_dTotal = 0;
        foreach (KeyValuePair<TKey, double> l_weight in a_lstWeights)
        {
            l_dTotal += Math.Max(0, l_weight.Value);
        }
        // With no positive weight (an AI batsman with no AI-data row) the roll runs with every key alike.
        if (l_dTotal <= 0)
        {
            return a_lstWeights[UnityEngine.Random.Range(0, a_lstWeights.Count)].Key;
        }
        double l_dRoll = UnityEngine.Random.value * l_dTotal;
        KeyValuePair<TKey, double> l_last = default(KeyValuePair<TKey, double>);
        foreach (KeyValuePair<TKey, double> l_weight in a_lstWeights)
        {
            if (l_weight.Value <= 0)
            {
                continue;
            }
            l_last = l_weight;
            l_dRoll -= l_weight.Value;
            if (l_dRoll < 0)
            {
                return l_weight.Key;
            }
        }
        return l_last.Key;
    }
}
