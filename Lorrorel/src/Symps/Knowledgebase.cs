/*
 * Holds an in-memory list of ConceptSystemElement items that can be walked as search documents and
 * written back to a text file. GetFirst/GetNext and GetFirstDocument/GetNextDocument both move the
 * one m_Current cursor, so interleaving the two walks disturbs both. SaveToFile writes the text of
 * each non-deleted element, followed by a blank line, in the encoding given at construction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Lorrorel;

namespace Symps
{
  public class Knowledgebase : IDocumentList
  {
    List<ConceptSystemElement> m_List = new List<ConceptSystemElement>();
    private Encoding m_Encoding;
    public Knowledgebase(Encoding encoding)
    {
      m_Encoding = encoding;
    }
    public void Add(ConceptSystemElement c)
    {
      m_List.Add(c);
    }
    public ConceptSystemElement Get(int idx)
    {
      return m_List[idx];
    }
    public int Count
    {
      get { return m_List.Count; }
    }
    public ConceptSystemElement GetFirst()
    {
      // This walk starts at -1 and pre-increments, whereas GetFirstDocument starts at 0 and
      // post-increments; both return the first element.
      m_Current = -1;
      return GetNext();
    }

    public ConceptSystemElement GetNext()
    {
      ++m_Current;
      if (m_Current < m_List.Count)
        return m_List[m_Current];
      else
        return null;
    }

    public void SaveToFile(string filename)
    {
      StringBuilder sb = new StringBuilder("");
      // The temporary file sits in the target's directory. For a bare file name GetDirectoryName
      // gives an empty string, so it lands in the current directory.
      String tempFilename = Path.Combine(Path.GetDirectoryName(filename), "temp.$$$");
      for (int i = 0; i < m_List.Count; i++)
      {
        ConceptSystemElement cse = m_List[i];
        if (!cse.Deleted)
        {
          sb.AppendLine(cse.ToString());
          sb.AppendLine();
        }
      }
      FileStream fstream = new FileStream(tempFilename, FileMode.Create);
      try
      {
        if (!fstream.CanWrite)
          fstream.Close();
        else
        {
          StreamWriter writer = new StreamWriter(fstream, m_Encoding);
          writer.Write(sb.ToString());
          writer.Flush();
          writer.Close();

          fstream.Close();
          // All the text is written to the temporary file before the old file is removed and
          // replaced, so an exception while writing leaves the old file in place.
          File.Delete(filename);
          File.Move(tempFilename, filename);
        }
      }
      finally
      {
        fstream.Close();
      }
    }

    private int m_Current;

    #region IDocumentList Members

    public Lorrorel.IDocument GetFirstDocument()
    {
      m_Current = 0;
      return GetNextDocument();
    }

    public Lorrorel.IDocument GetNextDocument()
    {
      if (m_Current < m_List.Count)
        return m_List[m_Current++];
      else
        return null;
    }
    #endregion
  }
  public abstract class ConceptSystemElement : IDocument
  {
    #region Search settings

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
    #endregion

    protected bool m_Deleted;
    public bool Deleted
    {
      get { return m_Deleted; }
    }

    public virtual void Delete()
    {
      m_Deleted = true;
    }

    #region IDocument Members

    protected List<string> listOfAllWords;
    protected int current;
    /// <summary>
    /// The base class yields no words, because the first call already returns the empty string that
    /// ends a symbol walk; only derived types that override these methods produce search terms.
    /// </summary>
    public virtual string GetFirstSymbol()
    {
      return String.Empty;
    }

    public virtual string GetNextSymbol()
    {
      return String.Empty;
    }
    #endregion
  }

  public class Slot : CustomSlot
  {
    private Object m_Value;
    public Slot(string name, Object value)
    {
      m_Name = name;
      m_Value = value;
    }

    public Object Value
    {
      get { return m_Value; }
    }
    public override string ToString(int indentation)
    {
      //-- m_Num  "sdfasdf"
      //-- m_center '(x,y)

      if (m_Deleted) return String.Empty;
      string ind = new string(' ', indentation);
      string rs = "";
      // The value starts one column after the name, so nested Concept output lines up under it: at
      // indentation 2 with the name m_Num, the value indentation is 2 + 5 + 1 = 8.
      rs = rs + ind + m_Name + " " + ValueToString(m_Name.Length + 1 + indentation);
      return rs;
    }
    private string ValueToString(int indentation)
    {
      // Null gives "NULL", a string is written as is, Concept and ConceptList print their rest
      // indented, and any other type gives "???".
      if (m_Value == null)
        return "NULL";
      if (m_Value is string)
        return m_Value as string;
      if (m_Value is Concept)
        return (m_Value as Concept).ToStringRestIndented(indentation);
      if (m_Value is ConceptList)
        return (m_Value as ConceptList).ToStringRestIndented(indentation);
      return "???";
    }

    public override string ToString()
    {
      return ToString(0);
    }
  }
}
