/*
 * Holds an ordered in-memory list of BLOSP expressions. The list can be walked as documents,
 * searched by concept name, and loaded from or saved to a text file. Loading reads every line with
 * the instance's encoding, passes the lines to BlospParser and appends the children of the parsed
 * result's first element. Saving writes each expression's text followed by a blank line. The
 * document walk and FindOrCreate share one cursor, m_Current, so a lookup restarts any walk in
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Lorrorel
{
  /// <summary>
  /// IDocumentList für BLOSP-Ausdrücke
  /// </summary>
  public class BlospDatabase : IDocumentList
  {
    /// <summary>
    /// Windows-1252 code page. Each new instance copies this reference into m_Encoding, so
    /// reassigning it later affects only databases created afterwards.
    /// </summary>
    public static Encoding encoding = Encoding.GetEncoding(1252);

    /// <summary>
    /// Index of the next document GetNextDocument returns; GetFirstDocument resets it to 0.
    /// </summary>
    private Int32 m_Current;
    private List<BlospExpression> m_List = new List<BlospExpression>();
    private Encoding m_Encoding = encoding;

    /// <summary>
    /// Konstruktor
    /// </summary>
    public BlospDatabase()
    {
    }


    /// <summary>
    /// Anzahl der Dokumente
    /// </summary>
    public Int32 Count
    {
      get{return m_List.Count;}
    }

    /// <summary>
    /// Greift auf eins der Dokumente zu
    /// </summary>
    public BlospExpression this[Int32 index]
    {
      get{return m_List[index];}
      set{m_List[index] = value;}
    }

    /// <summary>
    /// Findet einen BlospExpression für ein begriff oder erzeugt ihn
    /// </summary>
    public BlospExpression FindOrCreate(string conceptName)
    {
      // Linear scan through the shared cursor. A hit returns the existing expression; otherwise a
      // new one named conceptName is appended, so repeated calls with a name that HasName matches
      // yield a single entry.
      BlospExpression be = this.GetFirstDocument() as BlospExpression;
      while(be != null)
      {
        if(be.HasName(conceptName))
          return be;
        be = this.GetNextDocument() as BlospExpression;
      }
      be = new BlospExpression();
      be.AddName(conceptName);
      this.Add(be);
      return be;
    }

    /// <summary>
    /// Hängt einen neuen BLOSP-Ausdruck an
    /// </summary>
    public BlospExpression Add()
    {
      BlospExpression be = new BlospExpression();
      m_List.Add(be);
      return be;
    }

    /// <summary>
    /// Hängt einen BLOSP-Ausdruck an
    /// </summary>
    public void Add(BlospExpression be)
    {
      m_List.Add(be);
    }

    public void LoadFromFile(string filename)
    {
      List<string> lines = new List<string>();
      StreamReader reader = null;
      FileStream fs = new FileStream(filename, FileMode.Open);
      BufferedStream bs = new BufferedStream(fs);
      reader = new StreamReader(bs, m_Encoding);

      string line;
      try
      {
        while((line = reader.ReadLine()) != null){
          lines.Add(line);
        }
      }
      finally
      {
        reader.Close();
      }

      BlospParser blospParser = new BlospParser(lines);
      BlospExpression be = blospParser.Parse();
      
      // Appends to the current list without clearing it, so loading twice adds the entries twice.
      // An empty parse result adds nothing.
      if(be.Count > 0)
      {
        // "Listenknallen"-Expression
        BlospExpressionSymbol bes = be[0];
        foreach(BlospExpression child in bes.Children)
        {
          m_List.Add(child);
        }
      }
    }

    public void SaveToFile(string filename)
    {
      StringBuilder sb = new StringBuilder();

      foreach(BlospExpression be in m_List)
      {
        // Expressions are separated by an empty line.
        sb.AppendLine(be.ToString());
        sb.AppendLine();
      }

      if (!WriteFile(filename, sb.ToString()))
        throw new IOException("BlospDatabase: cannot write " + filename);
    }

    /// <summary>
    /// Any I/O failure is turned into false, and SaveToFile throws on it.
    /// </summary>
    private bool WriteFile(string filename, string text)
    {
      FileStream stream = null;
      try
      {
        // FileMode.Create replaces an existing file's contents.
        stream = new FileStream(filename, FileMode.Create);
        if(!stream.CanWrite)
        {
          stream.Close();
          return false;
        }
        System.IO.StreamWriter wr = new System.IO.StreamWriter(stream, m_Encoding);
        wr.Write(text);
        wr.Flush();
        wr.Close();
        stream.Close();
        return true;
      }
      catch
      {
        if (stream != null) stream.Close();
        return false;
      }
    }



    #region IDocumentList Members

    public IDocument GetFirstDocument()
    {
      m_Current = 0;
      return this.GetNextDocument();
    }

    public IDocument GetNextDocument()
    {
      // Returns null once the cursor passes the end, which is what ends the loop in FindOrCreate.
      if(m_Current < m_List.Count)
        return m_List[m_Current++];
      return null;
    }

    #endregion
  }
}
