/*
 * Draws a "Play" button and loads the "LevelOne(WT)" scene when it is clicked; Start and Update do
 * nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class n : MonoBehaviour
{
  public virtual void Start()
  {
  }

  public virtual void Update()
  {
  }

  public virtual void OnGUI()
  {
    // Half the screen width minus half the 400-pixel width centres the button, so a 1024-wide
    // screen puts it at x 312.
    if (!GUI.Button(new Rect(Screen.width / 2 - 200, 150f, 400f, 50f), "Play"))
      return;
    Application.LoadLevel("LevelOne(WT)");
  }
}
