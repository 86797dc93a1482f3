using UnityEngine;

/// <summary>
/// Small tweens of on-screen elements, run by LeanTween.
/// </summary>
public class UIEffects
{
    /// <summary>After a_fDelay seconds, moves the element from one world position to another over a_fTime seconds.</summary>
    public static void moveElementFrom(GameObject a_element, Vector3 a_vFrom, Vector3 a_vTo, float a_fTime, float a_fDelay)
    {
        Transform l_transform = a_element.transform;
        l_transform.position = a_vFrom;
        LeanTween.value(a_element, a_vFrom, a_vTo, a_fTime).setDelay(a_fDelay).setOnUpdate(v => l_transform.position = v);
    }

    /// <summary>After a_fDelay seconds, scales the element from one local scale down to another over a_fTime seconds.</summary>
    public static void scaleElementToZero(GameObject a_element, Vector3 a_vStartScale, Vector3 a_vEndScale, float a_fTime, float a_fDelay)
    {
        Transform l_transform = a_element.transform;
        l_transform.localScale = a_vStartScale;
        LeanTween.value(a_element, a_vStartScale, a_vEndScale, a_fTime).setDelay(a_fDelay).setOnUpdate(v => l_transform.localScale = v);
    }
}
