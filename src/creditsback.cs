/*
 * Draws one "<-Back" button on each GUI pass and loads the "mainMenu" scene when it is clicked. Of
 * the many inspector-set floats, only xawa, yawa, x3 and XAxis3 are read here.
 */
using System;
using UnityEngine;

[Serializable]
public class creditsback : MonoBehaviour
{
  public float yawa;
  public float xawa;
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
    // With an 800-pixel-wide screen and xawa 50, the button's left edge is at 350; its top is 270
    // minus yawa, and x3 and XAxis3 set its width and height.
    if (!GUI.Button(new Rect(Screen.width / 2 - this.xawa, 270f - this.yawa, this.x3, this.XAxis3), "<-Back"))
      return;
    Application.LoadLevel("mainMenu");
  }
}
