/*
 * Draws IMGUI buttons that load the scenes for levels 1 to 5 or go back to the main menu. Each
 * button's position and size come from inspector fields.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSelect : MonoBehaviour
{
    public float yawa;
    public float xawa;
    public float level1check;
    public float x1;
    public float x2;
    public float x3;
    public float XAxis1;
    public float XAxis2;
    public float XAxis3;
    public float YAxis3;
    public float YAxis;
    public float YAxis2;
    public float YAxis4;
    public float YAxis5;
    public float YAxis6;
    public float YAxis7;
    public float YAxis8;
    public float YAxis9;
    public float YAxis10;
    public float XMove;
    public float XMove1;
    public float XMove2;
    public float XMove3;
    public float XMove4;
    public float XMove5;
    public float XMove6;
    public float XMove7;
    public float XMove8;
    public float XMove9;

    public virtual void OnGUI()
    {
        // Rect arguments are x, y, width and height, so XMove* shift a button left of the screen
        // centre, x1 to x3 set widths and XAxis1 to XAxis3 set heights.
        if (GUI.Button(new Rect(Screen.width / 2 - XMove, YAxis3, x1, XAxis1), "Level 1"))
        {
            Application.LoadLevel("helicopter vs tanks");
        }
        if (GUI.Button(new Rect(Screen.width / 2 - XMove1, YAxis, x2, XAxis2), "Level 2"))
        {
            Application.LoadLevel("level2");
        }
        if (GUI.Button(new Rect(Screen.width / 2 - XMove2, YAxis2, x3, XAxis3), "Level 3"))
        {
            Application.LoadLevel("level3");
        }
        // Levels 3, 4 and 5 all share the width x3 and the height XAxis3.
        if (GUI.Button(new Rect(Screen.width / 2 - XMove3, YAxis4, x3, XAxis3), "Level 4"))
        {
            Application.LoadLevel("level4");
        }
        if (GUI.Button(new Rect(Screen.width / 2 - XMove4, YAxis5, x3, XAxis3), "Level 5"))
        {
            Application.LoadLevel("level5");
        }
        // The Back button's y is 270 minus yawa, so a larger yawa moves it up the screen.
        if (GUI.Button(new Rect(Screen.width / 2 - xawa, 270 - yawa, x3, XAxis3), "<-Back"))
        {
            Application.LoadLevel("mainMenu");
        }
    }
}
