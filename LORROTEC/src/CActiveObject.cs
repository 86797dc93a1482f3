using System;
using UnityEngine;

[System.Serializable]
public class CActiveObject
{
    /// <summary>
    /// Game object to be activated.
    /// Using "Game Manage-> Settings" to set ui elements or camera active or disable state.This ui elements and camera also re-initialized.
    /// </summary>
    public GameObject m_Object;
    /// <summary>
    /// The state that m_Object is set to when these settings are applied.
    /// </summary>
    public bool m_Active;
}
