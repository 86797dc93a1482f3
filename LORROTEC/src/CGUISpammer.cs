using UnityEngine;

/// <summary>
/// Simple GUI Script for Debugging
/// </summary>
public class CGUISpammer : MonoBehaviour
{
    public string m_Label;
    public int m_YPos;

    void OnGUI()
    {
        // Draws each frame at x 10 and the given y, 150 wide and 100 tall; the click only prints a
        // log line.
        if (GUI.Button(new Rect(10, m_YPos, 150, 100), m_Label))
            print("You clicked the button!");
    }
}
