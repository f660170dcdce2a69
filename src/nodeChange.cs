/*
 * Serializable record of three floats, a closed flag and a parent index.
 */
using System;

[Serializable]
public class nodeChange
{
  public float f;
  public float g;
  public float h;
  public bool closed;
  public int parent;

  /// <summary>
  /// Parent starts at -1, which is not a valid array index, rather than 0.
  /// </summary>
  public nodeChange() => this.parent = -1;
}
