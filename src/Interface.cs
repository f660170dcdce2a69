/*
 * Draws a main menu of three 400 by 50 buttons with IMGUI, centred horizontally, each placed
 * vertically by its own Y field.
 */
using System;
using UnityEngine;

[Serializable]
public class Interface : MonoBehaviour
{
    public float YAxis3;
    public float YAxis;
    public float YAxis2;

    public virtual void OnGUI()
    {
        // Subtracting half the 400 width from half the screen width centres each button.
        if (GUI.Button(new Rect(Screen.width / 2 - 200, YAxis3, 400, 50), "Play"))
        {
            Application.LoadLevel("LevelSelect");
        }
        GUI.Button(new Rect(Screen.width / 2 - 200, YAxis, 400, 50), "Options");
        if (GUI.Button(new Rect(Screen.width / 2 - 200, YAxis2, 400, 50), "Exit"))
        {
            Application.Quit();
        }
    }
}
