/*
 * Represents a semantic-network node as a random binary code of fixed length. The Hamming distance
 * between two codes measures how far the symbols are apart, and single random bits can be pulled
 * toward or pushed away from another code.
 */
using System;

namespace Lorrorel
{
  public class SymbolAsBits
  {
    private Int32 m_CountOfBits;

    public byte[] Bits;
    public Node Node;

    

    /// <summary>
    /// Static, so all instances draw from one shared generator.
    /// </summary>
    private static Random m_Rnd = new Random();

    public SymbolAsBits(Node node, Int32 countOfBits)
    {
      this.Node = node;
      this.m_CountOfBits = countOfBits;

      Bits = new byte[countOfBits];

      Init();
    }

    private void Init()
    {
      for (Int32 i = 0; i < m_CountOfBits; i++)
      {
        if (m_Rnd.NextDouble() > 0.5) Bits[i] = 1;
      }
    }

    public void AssimilateTo(SymbolAsBits other)
    {
      Int32 idx = m_Rnd.Next(m_CountOfBits);

      Bits[idx] = other.Bits[idx];
    }

    public void IncreaseDistanceTo(SymbolAsBits other)
    {
      Int32 idx = m_Rnd.Next(m_CountOfBits);

      // Sets one random position to the opposite of the other's bit. The distance rises by one
      // only when that bit was equal; otherwise it stays the same.
      Bits[idx] = not(other.Bits[idx]);
    }

    private byte not(byte b)
    {
      if (b == 0) return 1;
      return 0;
    }

    public Int32 DistanceTo(SymbolAsBits other)
    {
      Int32 distance = 0;
      for (Int32 i = 0; i < m_CountOfBits; i++)
      {
        if (this.Bits[i] != other.Bits[i]) distance++;
      }
      return distance;
    }

    public override string ToString()
    {
      string s = "";
      for (Int32 i = 0; i < m_CountOfBits; i++) s += this.Bits[i];
      s += " " + Node.ToString();

      return s;
    }

    public string ToStringOnlyBits()
    {
      string s = "";
      for (Int32 i = 0; i < m_CountOfBits; i++) s += this.Bits[i];

      return s;
    }

    

}


}
