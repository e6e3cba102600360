/*
 * One rule with its left-side name, right-side symbols and computed Value. ToString writes it back
 * in the "LEFT := A B" form the parser reads.
 */
using System;
using System.Collections.Generic;

namespace Lorrorel
{
  public class VioletRule
  {
    public string LeftSide;
    public List<string> RightSide = new List<string>();
    public string Value;

    public override string ToString()
    {
      string s = LeftSide + " := ";
      for (Int32 i = 0; i < RightSide.Count; i++)
      {
        s += RightSide[i];
        if (i < (RightSide.Count - 1)) s += " ";
      }
      return s;
    }
  }
}
