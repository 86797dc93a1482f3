// Stand-in for Unity UI's Selectable, Button, Toggle and Slider (Unity's uGUI package, not
// available here): hold what the game sets; clicks and changes are plain event lists that a
// test can raise with Press()/Invoke().
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>A UI event: a list of listeners that Invoke calls in order.</summary>
    public class UIEventList
    {
        private readonly List<Action> m_Listeners = new List<Action>();

        /// <summary>Adds a listener.</summary>
        public void AddListener(Action call) { m_Listeners.Add(call); }

        /// <summary>Removes a listener.</summary>
        public void RemoveListener(Action call) { m_Listeners.Remove(call); }

        /// <summary>Removes every listener.</summary>
        public void RemoveAllListeners() { m_Listeners.Clear(); }

        /// <summary>Calls every listener.</summary>
        public void Invoke() { foreach (Action a in m_Listeners.ToArray()) a(); }
    }

    /// <summary>A UI event carrying a value: a list of listeners that Invoke calls in order.</summary>
    public class UIEventList<T>
    {
        private readonly List<Action<T>> m_Listeners = new List<Action<T>>();

        /// <summary>Adds a listener.</summary>
        public void AddListener(Action<T> call) { m_Listeners.Add(call); }

        /// <summary>Removes a listener.</summary>
        public void RemoveListener(Action<T> call) { m_Listeners.Remove(call); }

        /// <summary>Removes every listener.</summary>
        public void RemoveAllListeners() { m_Listeners.Clear(); }

        /// <summary>Calls every listener with the value.</summary>
        public void Invoke(T value) { foreach (Action<T> a in m_Listeners.ToArray()) a(value); }
    }

    /// <summary>A UI control that can be interacted with; holds whether it is interactable.</summary>
    public class Selectable : UIBehaviour
    {
        /// <summary>Whether the control takes input (true by default).</summary>
        public bool interactable { get; set; } = true;
    }

    /// <summary>A button; onClick is raised by Press().</summary>
    public class Button : Selectable
    {
        /// <summary>Listeners called when the button is pressed.</summary>
        public UIEventList onClick { get; set; } = new UIEventList();

        /// <summary>Presses the button, as a tap would: raises onClick if active and interactable.</summary>
        public void Press()
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }

    /// <summary>An on/off switch; setting isOn to a new value raises onValueChanged.</summary>
    public class Toggle : Selectable
    {
        private bool m_IsOn = true;

        /// <summary>Listeners called with the new state when it changes.</summary>
        public UIEventList<bool> onValueChanged { get; set; } = new UIEventList<bool>();

        /// <summary>Whether the toggle is on (true by default, as in Unity).</summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    /// <summary>A slider; its value is kept within minValue..maxValue, and a change raises onValueChanged.</summary>
    public class Slider : Selectable
    {
        private float m_Value;

        /// <summary>The lowest value (0 by default).</summary>
        public float minValue { get; set; } = 0f;

        /// <summary>The highest value (1 by default).</summary>
        public float maxValue { get; set; } = 1f;

        /// <summary>Listeners called with the new value when it changes.</summary>
        public UIEventList<float> onValueChanged { get; set; } = new UIEventList<float>();

        /// <summary>The current value, clamped to minValue..maxValue.</summary>
        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
