/*
 * Represents one line of a nested text format as a list of symbols; the child lines hung under the
 * first symbol act as slots, each named by its own first symbol. Slot readers find a child line by
 * case-insensitive name and parse its value, falling back to a default, while slot writers create
 * or trim that line and append value symbols. For search, PrepareSymbols gathers words according
 * to static flags shared by all instances, GetFirstSymbol/GetNextSymbol walk those words, and
 * GetFirstDocument/GetNextDocument walk the child lines.
 */
using System;
using System.Collections.Generic;

namespace Lorrorel
{
  public class BlospExpression : List<BlospExpressionSymbol>, IDocument, IDocumentList
  {
    private bool m_Deleted = false;
    public bool Deleted { get { return m_Deleted; }
      // Deleting also empties the symbols, and with them every child line and the prepared word
      // list, so a deleted expression has no slots or words and prints as an empty string.
      set { m_Deleted = value; Clear(); if (m_Symbols != null) m_Symbols.Clear(); } }

    /// <summary>
    /// These flags are static and shared by every instance, and they are separate from the flags of
    /// the same names on ConceptSystemElement; PrepareSymbols reads them on each GetFirstSymbol
    /// call.
    /// </summary>
    protected static bool m_SearchConceptNames = false;
    protected static bool m_SearchSlotNames = false;
    protected static bool m_SearchSlotValues = false;

    public static bool SearchConceptNames
    {
      get { return m_SearchConceptNames; }
      set { m_SearchConceptNames = value; }
    }
    public static bool SearchSlotNames
    {
      get { return m_SearchSlotNames; }
      set { m_SearchSlotNames = value; }
    }
    public static bool SearchSlotValues
    {
      get { return m_SearchSlotValues; }
      set { m_SearchSlotValues = value; }
    }




    public override string ToString()
    {
      return ToString(0);
    }
    public void Delete()
    {
      Deleted = true;
    }

    public bool HasName(string name)
    {
      name = name.ToUpper();
      foreach (BlospExpressionSymbol symbol in this)
        if (symbol.Name.ToUpper() == name) return true;
      return false;
    }

    /// <summary>
    /// Looks only at the direct child lines of the first symbol and skips empty ones. It returns
    /// the first line whose first symbol matches case-insensitively, or null when the expression is
    /// empty or nothing matches.
    /// </summary>
    public BlospExpression FindSlotLine(string slotName)
    {
      if (Count <= 0) return null;
      slotName = slotName.ToUpper();
      for (int i = 0; i < this[0].Children.Count; ++i)
      {
        BlospExpression expr = this[0].Children[i];
        if (expr.Count <= 0) continue;
        string slotName1 = expr[0].Name.ToUpper();
        if (slotName1 == slotName) return expr;
      }
      return null;
    }

    public int SlotAsInteger(string slotName, int defaultValue)
    {
      int rv;
      BlospExpression slotline = FindSlotLine(slotName);
      // A value is parsed only from a line made of the slot name plus exactly one value: "WIDTH
      // 12" gives 12, while "WIDTH 12 px" (three symbols) or a missing slot gives defaultValue.
      if (slotline != null && slotline.Count == 2)
      {
        string data = slotline[1].Name;
        rv = Int32.Parse(data);
      }
      else
        rv = defaultValue;
      return rv;
    }
    public int SlotAsInteger(string slotName)
    {
      return SlotAsInteger(slotName, 0);
    }
    public double SlotAsFloat(string slotName, double defaultValue)
    {
      double rv;
      BlospExpression slotline = FindSlotLine(slotName);
      if (slotline != null && slotline.Count == 2)
      {
        string data = slotline[1].Name;
        rv = Double.Parse(data);
      }
      else
        rv = defaultValue;
      return rv;
    }
    public double SlotAsFloat(string slotName)
    {
      return SlotAsFloat(slotName, 0.0);
    }
    public bool SlotAsBool(string slotName, bool defaultValue)
    {
      bool rv;
      BlospExpression slotline = FindSlotLine(slotName);
      if (slotline != null && slotline.Count == 2)
      {
        string data = slotline[1].Name;
        // Any value other than "true", in any letter case, yields false rather than defaultValue.
        if (data.ToLower() == "true") rv = true; else rv = false;
      }
      else
        rv = defaultValue;
      return rv;
    }
    public bool SlotAsBool(string slotName)
    {
      return SlotAsBool(slotName, false);
    }

    public string SlotAsString(string slotName, string defaultValue)
    {
      string rv;
      BlospExpression slotline = FindSlotLine(slotName);
      if (slotline != null && slotline.Count > 0)
      {
        // Returns the whole text after the slot name rather than the second symbol, so a multiword
        // value comes back in full.
        rv = slotline[0].RestOfTheLine;
      }
      else
        rv = defaultValue;
      return rv;
    }
    public string SlotAsString(string slotName)
    {
      return SlotAsString(slotName, "");
    }

    public List<string> SlotAsMemo(string slotName, List<string> defaultValue)
    {
      List<string> rv = new List<string>();
      BlospExpression slotline = FindSlotLine(slotName);
      if (slotline != null)
      {
        // Each child line under the slot name is one memo line, as the List<string> overload of
        // SetSlotValue writes them; the text is the RestOfTheLine of that line's ":" marker.
        foreach (BlospExpression expr in slotline[0].Children)
          rv.Add(expr[0].RestOfTheLine);
      }
      else
      {
        if (defaultValue != null)
          rv.AddRange(defaultValue);
      }

      return rv;
    }
    public List<string> SlotAsMemo(string slotName)
    {
      return SlotAsMemo(slotName, null);
    }

    public string ToString(int indentation)
    {
      if (Count <= 0)
        return "";
      // positions[i] is the column of symbol i within the line, counting each earlier name plus
      // one space: for "COLOR RED" the positions are 0 and 6.
      List<int> positions = new List<int>();
      int position = 0;
      foreach (BlospExpressionSymbol symbol in this)
      {
        positions.Add(position);
        position += symbol.Name.Length + 1;
      }
      string returnValue = new string(' ', indentation) + this[0].Name;
      if (Count > 1)
        returnValue += " " + this[0].RestOfTheLine;
      // Children are emitted last symbol first, each indented one column past its symbol. At
      // indentation 0, children of RED (position 6) start at column 7 and come before children of
      // COLOR at column 1.
      for (int i = Count - 1; i >= 0; --i)
      {
        BlospExpressionSymbol symbol = this[i];
        for (int j = 0; j < symbol.Children.Count; ++j)
        {
          BlospExpression expr = symbol.Children[j];
          int indentation2 = indentation + positions[i] + 1;
          string s = expr.ToString(indentation2);
          returnValue += "" + Environment.NewLine + s;
        }
      }
      return returnValue;
    }
    public void AddName(string name)
    {
      BlospExpressionSymbol expr = new BlospExpressionSymbol(name, 0);
      Add(expr);
    }

    /// <summary>
    /// Does nothing on an empty expression. An existing slot line keeps its original spelling and
    /// is cut back to its name symbol, which keeps its children; otherwise a new line is appended
    /// under the first symbol. The name's RestOfTheLine then becomes the value's text, which
    /// SlotAsString returns.
    /// </summary>
    public void SetSlotValue(string slotname, SlotValue value)
    {
      if (Count <= 0) return;
      BlospExpression slotline = FindSlotLine(slotname);
      if (slotline == null)
      {
        slotline = new BlospExpression();
        slotline.AddName(slotname);
        this[0].AddChild(slotline);
      }
      else
        while (slotline.Count > 1)
          slotline.RemoveAt(slotline.Count - 1);
      BlospExpression valueSymbolsList = value.ToBlospExpression();
      foreach (BlospExpressionSymbol symbol in valueSymbolsList)
        slotline.Add(symbol);
      slotline[0].RestOfTheLine = value.TheLine();
    }

    public void SetSlotValue(string slotname, string value)
    {
      SlotValueString boxedValue = new SlotValueString(value);
      SetSlotValue(slotname, boxedValue);
    }
    public void SetSlotValue(string slotname, List<string> value)
    {
      if (Count <= 0) return;
      BlospExpression slotline = FindSlotLine(slotname);
      if (slotline == null)
      {
        slotline = new BlospExpression();
        slotline.AddName(slotname);
        this[0].AddChild(slotline);
      }
      else
        while (slotline.Count > 1)
          slotline.RemoveAt(slotline.Count - 1);
      slotline[0].Children.Clear();
      int i = 0;
      foreach (string s in value)
      {
        // The temporary names "0", "1", ... keep each line distinct while the loop runs, since a
        // repeated name would make FindSlotLine return an earlier line and overwrite it.
        slotline.SetSlotValue(i.ToString(), s);
        ++i;
      }
      // The names become ":" only after all lines exist: ["a", "b"] becomes the child lines ": a"
      // and ": b".
      foreach (BlospExpression line in slotline[0].Children)
        line[0].Name = ":";
    }
    public void SetSlotValue(string slotname, int value)
    {
      SlotValueInteger boxedValue = new SlotValueInteger(value);
      SetSlotValue(slotname, boxedValue);
    }
    public void SetSlotValue(string slotname, double value)
    {
      SlotValueDouble boxedValue = new SlotValueDouble(value);
      SetSlotValue(slotname, boxedValue);
    }
    public void SetSlotValue(string slotname, bool value)
    {
      SlotValueBoolean boxedValue = new SlotValueBoolean(value);
      SetSlotValue(slotname, boxedValue);
    }
    public void SetSlotValue(string slotname, BlospExpression value)
    {
      SlotValueBlospExpression boxedValue = new SlotValueBlospExpression(value);
      SetSlotValue(slotname, boxedValue);
    }

    private static BlospExpression Cdr(BlospExpression list)
    {
      if (list == null) return null;
      BlospExpression rv = new BlospExpression();
      for (int i = 1; i < list.Count; ++i)
        rv.Add(list[i]);
      return rv;
    }

    public static bool isSuitedForSlot(List<BlospExpressionSymbol> line)
    {
      if (line != null && line.Count >= 2 && line[0].Children.Count == 0) return true; else return false;
    }

    private List<string> m_Symbols;
    /// <summary>
    /// Rebuilds the symbol list on every call, so each pass over the expression sees each word once.
    /// </summary>
    private void PrepareSymbols()
    {
      if (m_Symbols == null)
        m_Symbols = new List<string>();
      else
        m_Symbols.Clear();
      // Words are added in a fixed order: concept names, then slot names, then slot values. With
      // all flags off the list stays empty.
      if (m_SearchConceptNames) AddConceptNames();
      if (m_SearchSlotNames) AddSlotNames();
      if (m_SearchSlotValues) AddSlotValues();
    }
    private void AddConceptNames()
    {
      for (int i = 0; i < Count; i++)
        m_Symbols.Add(this[i].Name);
    }
    private void AddSlotNames()
    {
      if (Count <= 0)
        return;
      BlospExpressionSymbol conceptName = this[0];
      foreach (BlospExpression line in conceptName.Children)
      {
        if (line.Count > 0)
          m_Symbols.Add(line[0].Name);
      }
    }
    private void AddSlotValues()
    {
      AddSlotValues(this, 0);
    }
    private void AddSlotValues(BlospExpression line, int level)
    {
      for (int i = 0; i < line.Count; i++)
      {
        BlospExpressionSymbol symbol = line[i];
        // Symbols of the top line are never added, and at level 1 the first symbol (the slot name)
        // is skipped. Every other symbol at any depth is added, so the child line "COLOR RED"
        // contributes only RED, while memo lines at level 2 contribute their ":" marker too.
        if (line != this)
          if (!(i == 0) || !(level == 1))
            m_Symbols.Add(symbol.Name);
        foreach (BlospExpression childLine in symbol.Children)
          AddSlotValues(childLine, level + 1);
      }
    }


    private int m_CurrentSymbol;
    public string GetFirstSymbol()
    {
      PrepareSymbols();
      m_CurrentSymbol = -1;
      return GetNextSymbol();
    }
    public string GetNextSymbol()
    {
      ++m_CurrentSymbol;
      // An empty string marks the end, so a symbol with an empty name also ends the walk early.
      if (m_CurrentSymbol < 0 || m_CurrentSymbol >= m_Symbols.Count) return ""; else
        return m_Symbols[m_CurrentSymbol];
    }


    private int m_CurrentDocument;
    public IDocument GetFirstDocument()
    {
      m_CurrentDocument = -1;
      return GetNextDocument();
    }
    /// <summary>
    /// Returns the child lines of the first symbol in order, then null; an empty expression returns
    /// null at once.
    /// </summary>
    public IDocument GetNextDocument()
    {
      ++m_CurrentDocument;
      if (Count > 0)
      {
        if (m_CurrentDocument < this[0].Children.Count) return this[0].Children[m_CurrentDocument]; else
          return null;
      }
      else
        return null;
    }

  } // class BlospExpression
} // namespace Lorrorel
