/*
 * Pairs a code with a distance for sorting. ToString prints only the bits and the node name, not
 * the distance.
 */
using System;

namespace Lorrorel
{
  public class SymbolAsBitsAndDistance
  {
    public SymbolAsBits SymbolAsBits;
    public Int32 Distance;

    public override string ToString()
    {
      string s = "";

      for (Int32 i = 0; i < this.SymbolAsBits.Bits.Length; i++) s += this.SymbolAsBits.Bits[i];
      s += " ";
      s += this.SymbolAsBits.Node.ToString();

      return s;
    }
  }
}
