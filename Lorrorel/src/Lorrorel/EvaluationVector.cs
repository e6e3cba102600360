/*
 * Keeps, for a fixed number of positions, a distance and the symbol that produced it, starting
 * every position at maxDistance with the placeholder "???". Vectors are combined position by
 * position with MergeMinima or MergeMaxima, which keep the smaller or larger distance together
 * with its symbol. ToString lists the distinct symbols that ended up in the positions.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Lorrorel
{
  public class EvaluationVector
  {
    public List<Int32> DistanceList;

    public List<string> Symbols;

    public Int32 this[int idx]
    {
      get { return DistanceList[idx]; }
      set { DistanceList[idx] = value; }
    }

    /// <summary>
    /// Set once by the constructor. The merges loop up to it, so the other vector needs at least
    /// this many entries.
    /// </summary>
    public Int32 Count;

    public EvaluationVector(Int32 countOfElements, Int32 maxDistance)
    {
      Count = countOfElements;
      DistanceList = new List<Int32>(countOfElements);
      Symbols = new List<string>(countOfElements);

      for (Int32 i = 0; i < countOfElements; i++)
      {
        DistanceList.Add(maxDistance);
        Symbols.Add("???");
      }
    }

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();

      for (Int32 i = 0; i < Symbols.Count; i++)
      {
        string symbol = Symbols[i];

        bool doubleUse = false;
        // Skips a symbol already seen at an earlier position, so ["A","A","B"] prints "A B".
        for (Int32 j = 0; j < i; j++)
        {
          if (Symbols[j] == symbol)
          {
            doubleUse = true;
            break;
          }
        }
        if(doubleUse)
        {
          // nothing appended
        }
        else
        {
          if (i < (Symbols.Count - 1))
            sb.Append(symbol).Append(" ");
          else
            sb.Append(symbol);
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// Fügt ein Minimum ein. Das Minimum ist dafür da, dass sich das Dokument
    /// um den Query-Cluster herumlegt.
    /// </summary>
    public void MergeMinima(EvaluationVector other)
    {
      List<Int32> otherDistanceList = other.DistanceList;
      List<string> otherSymbols = other.Symbols;

      for (Int32 i = 0; i < this.Count; i++)
      {
        Int32 ownValue = this.DistanceList[i];
        Int32 otherValue = otherDistanceList[i];

        // Example: own (3,"A") and other (2,"B") become (2,"B"). On equal distance the other
        // symbol is taken only if this position still holds "???".
        if (otherValue < ownValue)
        {
          this.DistanceList[i] = otherValue;
          this.Symbols[i] = otherSymbols[i];
        }else
        if(otherValue == ownValue && this.Symbols[i] == "???")
        {
          this.Symbols[i] = otherSymbols[i];
        }
      }
    }

    /// <summary>
    /// Hier wird ein Maximum miteinander vereint
    /// </summary>
    public void MergeMaxima(EvaluationVector other)
    {
      List<Int32> otherDistanceList = other.DistanceList;
      List<string> otherSymbols = other.Symbols;

      for (Int32 i = 0; i < this.Count; i++)
      {
        Int32 ownValue = this.DistanceList[i];
        Int32 otherValue = otherDistanceList[i];

        // Mirror of MergeMinima: own (3,"A") and other (4,"B") become (4,"B").
        if (otherValue > ownValue)
        {
          this.DistanceList[i] = otherValue;
          this.Symbols[i] = otherSymbols[i];
        }
        else
        if (otherValue == ownValue && this.Symbols[i] == "???")
        {
          this.Symbols[i] = otherSymbols[i];
        }
      }
    }
  }
}
