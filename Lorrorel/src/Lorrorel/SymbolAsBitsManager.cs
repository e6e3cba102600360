using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Lorrorel
{
  public class SymbolAsBitsManager
  {
    /// <summary>
    /// Die Initialisierungsregex
    /// </summary>
    private static string m_RegexSymbolBitsPattern = @"^(?<bits>[01]+)\s(?<symbol>[\S]+).*$";
    private static Regex m_RegexSymbolBits = 
      new Regex(m_RegexSymbolBitsPattern, 
      RegexOptions.Compiled);
        
    // die neuronale Netzwerkstruktur (das Wortnetz)
    private SemanticNetwork m_SemanticNetwork;

    // die Zahl der Bits, die ein Wort repräsentieren
    public Int32 BitsPerSymbol;

    // ein Dictionary mit den Bitkat-Repräsentationen zu den Symbolen
    private Dictionary<string, SymbolAsBits> m_Dict = new Dictionary<string, SymbolAsBits>();

    // Zähler der Wortrepräsentationen
    private Int32 m_Count;

    // zum Zielen
    private Random m_Rnd = new Random();
    /// <summary>
    /// m_List and m_Dict hold the same instances; m_List gives index access for random picks and
    /// m_Dict lookup by upper-case node name.
    /// </summary>
    private List<SymbolAsBits> m_List = new List<SymbolAsBits>();

    /// <summary>
    /// Hier erkennt Collector (Sammler) alles, was Bits heisst. Das sollen
    /// alle Symbolbits miteinander sammeln können und daraus einen Mittelwert
    /// machen.
    /// </summary>
    private Int32[] m_Collector;

    // Dictionary for recognition of collisions ( Kollisionserkennung)
    private Dictionary<string, SymbolAsBits> m_CollisionAvoidance
       = new Dictionary<string, SymbolAsBits>();

    /// <summary>
    /// Konstruktor
    /// </summary>
    public SymbolAsBitsManager(SemanticNetwork sn, Int32 bitsPerSymbol)
    {
      m_SemanticNetwork = sn;
      this.BitsPerSymbol = bitsPerSymbol;

      m_Collector = new Int32[bitsPerSymbol];

      // Load runs first so saved codes win; Init then only creates random codes for nodes not
      // found in the file.
      Load();

      Init();
    }

    /// <summary>
    /// Die Symbolrepräsentationen, die noch nicht aus der Datei geladen
    /// wurden, werden zufällig initialisiert
    /// </summary>
    private void Init()
    {
      List<Node> nodeList = m_SemanticNetwork.NodeList;
      
      for (Int32 i = 0; i < nodeList.Count; i++)
      {
        Node node = nodeList[i];
        string name = node.ToString();
        // Keys are node.ToString(); Distance and Find upper-case their input, so the keys are
        // expected to be upper case.
        if (!m_Dict.ContainsKey(name))
        {
          SymbolAsBits sab = new SymbolAsBits(node, BitsPerSymbol);
          m_Dict.Add(name, sab);
          m_List.Add(sab);
        }
      }
      m_Count = m_List.Count;
    }

    /// <summary>
    /// Die Abweichung aller Symbole von allen ihren
    /// Partnern im Netzwerk wird genommen und summiert. Dann wird die
    /// summierte Verteilung dividiert durch die Anzahl der Symbole. Der
    /// erhaltene Mittelwert wird so geliefert
    /// </summary>
    public double ErrorAvg()
    {
      double result = 0;

      // A symbol without neighbours adds nothing but still counts in n, which pulls the average
      // down.
      Int32 n = m_List.Count;
      
      // Summiert alle Symbolabweichungen
      for (Int32 i = 0; i < n; i++)
      {
        SymbolAsBits sabFrom = m_List[i];

        Int32 distanceS = 0;
        Int32 counter = 0;
        Node nodeFrom = sabFrom.Node;
        Node node = nodeFrom.GetFirstNeighbour();
        while (node != null)
        {
          counter++;
          string s2 = node.ToString();
          // Neighbours without a code still count in counter, so they dilute the average without
          // adding distance.
          if (m_Dict.ContainsKey(s2))
          {
            SymbolAsBits sabTo = m_Dict[s2];

            distanceS += sabFrom.DistanceTo(sabTo);
          }
          node = nodeFrom.GetNextNeighbour();
        }
        if (counter > 0)
          result += (double)distanceS / counter;
      }

      // Liefert ihren Mittelwert
      if (n > 0)
        return result / n;
      return 0;
    }

    public Int32 Distance(string s1, string s2)
    {
      // An unknown symbol gives the maximum distance BitsPerSymbol instead of failing.
      s1 = s1.ToUpper();
      s2 = s2.ToUpper();

      SymbolAsBits sab1;
      if (m_Dict.ContainsKey(s1)) sab1 = m_Dict[s1];
      else return BitsPerSymbol;
      SymbolAsBits sab2;
      if (m_Dict.ContainsKey(s2)) sab2 = m_Dict[s2];
      else return BitsPerSymbol;

      Int32 result = sab1.DistanceTo(sab2);
      return result;
    }

    /// <summary>
    /// <para>Collector (Sammler) wird benutzt, um die Bits der Symbole, die
    /// miteinander verbunden sind zu sammeln, einen Mittelwert daraus zu
    /// machen und schliesslich der Symbolbitkatrepräsentation die Bits 
    /// zu geben.</para>
    /// 
    /// <para>Die Bits aller Nachbarsymbole und des aktuellen Symbols werden
    /// auf die Collectorfläche geholt.</para>
    /// 
    /// <para>Dann wird der Mittelwert gebildet! Bei Gleichstand wird das
    /// Bit zufällig gesetzt.</para>
    /// 
    /// <para>Ist ein Nachbarsymbol danach gleich dem aktuellen Symbol, so
    /// wird mit der Wahrscheinlichkeit p ein Bit des aktuellen Symbols,
    /// sonst ein Bit des Nachbarsymbols abgeändert.</para>
    /// </summary>
    public string TrainingStep()
    {
      // The collector is shared between calls and must be cleared before each step.
      Array.Clear(m_Collector, 0, BitsPerSymbol);

      Int32 symbolId = m_Rnd.Next(m_List.Count);
      SymbolAsBits sabFrom = m_List[symbolId];
      
      Int32 countOfNeighbours = 0;      
      Node nodeFrom = sabFrom.Node;
      Node node = nodeFrom.GetFirstNeighbour();

      while (node != null)
      {
        countOfNeighbours++;
        string s2 = node.ToString();
        // Indexes m_Dict directly, so every neighbour must have a code or this throws; Init makes
        // sure of that for all nodes in NodeList.
        SymbolAsBits sabTo = m_Dict[s2];
        for (Int32 i = 0; i < BitsPerSymbol; i++)
        {
          m_Collector[i] += sabTo.Bits[i];
        }
        node = nodeFrom.GetNextNeighbour();
      }

      // if this symbol has no knitted symbols,then 
      // return an empty string;
      if (countOfNeighbours == 0) return "";

      // p = 1/neighbours is computed before the symbol itself is counted; with 4 neighbours p =
      // 0.25.
      double p = 1.0 / countOfNeighbours;

      countOfNeighbours++;
      for (Int32 i = 0; i < BitsPerSymbol; i++)
      {
        m_Collector[i] += sabFrom.Bits[i];
      }

      // Majority threshold over neighbours plus self: with 3 votes half = 1, so 2 or more ones set
      // the bit, and exactly 1 is a random pick. With 4 votes half is 2 or randomly 3, so 2-of-4
      // or 3-of-4 can also be decided randomly.
      Int32 half = countOfNeighbours >> 1;
      if (countOfNeighbours % 2 == 0)
      {
        if (m_Rnd.NextDouble() > 0.5) half++;
      }

      for (Int32 i = 0; i < BitsPerSymbol; i++)
      {
        Int32 n = m_Collector[i];
        if (n == half)
          sabFrom.Bits[i] = (byte)m_Rnd.Next(2);
        else if (n > half) sabFrom.Bits[i] = 1;
        else if (n < half) sabFrom.Bits[i] = 0;
      }

      // After the majority vote the symbol can equal a neighbour exactly; such clashes are broken,
      // with probability p by changing this symbol and otherwise by changing the neighbour.
      node = nodeFrom.GetFirstNeighbour();

      while (node != null)
      {
        string s2 = node.ToString();
        SymbolAsBits sabTo = m_Dict[s2];

        if (sabFrom.DistanceTo(sabTo) == 0)
        {
          if (m_Rnd.NextDouble() <= p)
            sabFrom.IncreaseDistanceTo(sabTo);
          else
            sabTo.IncreaseDistanceTo(sabFrom);
        }
        node = nodeFrom.GetNextNeighbour();
      }

      // Returns the new code line for display, or "" when the symbol has no neighbours.
      string s = sabFrom.ToString();
      return s;
    }

    /// <summary>
    /// <para>Gelegentlich kommt es vor, dass trotz vorheriger Kontrolle vorher
    /// dann Verwechslungen im semantischen Netz auftreten: nämlich dann, wenn
    /// es einige Symbole gibt, die die selbe Sequenz haben. Daher wird an
    /// dieser Stelle eine Garantie eingefügt, dass es im Wortschatz zu keinen
    /// Kollisionen kommt, in dem die Abweichung der Symolreps erhöht wird.</para>
    /// 
    /// <para>Da die Flexbilität des Verfahrens gefragt ist und es auf eine Wort
    /// nicht ankommen darf, wenn ein anderes verschwunden ist, wird die
    /// Rangordnung der Endergebnisse durchgemischt.</para>
    /// </summary>
    public void AvoidCollisions()
    {
      // Random visit order, so it is not always the same symbol that is kept while the other is
      // changed.
      Int32[] shuffle = new Int32[m_Count];

      // Fülle shuffle mit den Indices von 
      // 0 bis m_Count-1
      for (Int32 i = 0; i < m_Count; i++)
      {
        shuffle[i] = i;
      }

      // Mische shuffle
      for (Int32 i = 0; i < m_Count; i++)
      {
        Int32 j = m_Rnd.Next(0, m_Count);

        Int32 h = shuffle[j];
        shuffle[j] = shuffle[i];
        shuffle[i] = h;
      }

      // Löscht das Kollisionserkennungsdictionary
      m_CollisionAvoidance.Clear();

      // Laufe durch die Symbolsbitkatlist
      for (Int32 i = 0; i < m_Count; i++)
      {
        SymbolAsBits sb = m_List[shuffle[i]];
        string s = sb.ToStringOnlyBits();
        
        // Changes bits until the code is unused; this assumes the bits can still hold all m_Count
        // codes, otherwise the loop never ends.
        while (m_CollisionAvoidance.ContainsKey(s))
        {
          SymbolAsBits sb2 = m_CollisionAvoidance[s];
          sb.IncreaseDistanceTo(sb2);
          s = sb.ToStringOnlyBits();
        }
        m_CollisionAvoidance.Add(s, sb);
      }
    }

    #region Speichern und Laden

    /// <summary>
    /// Liefert den Dateinamen der Symbolbit-Datei
    /// </summary>
    public string Filename()
    {
      // Codes are stored in database\symbolbits.txt beside the executable.
      string dir = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\database\";
      string final = dir + "symbolbits.txt";
      return final;
    }

    public void Save()
    {
      StringBuilder sbWhole = new StringBuilder();
      for (Int32 i = 0; i < m_List.Count; i++)
      {
        SymbolAsBits sab = m_List[i];

        // One "bits name" line per symbol, matching the regex used by Load.
        sbWhole.AppendLine(sab.ToString());
      }

      string s = Filename();
      if (!SaveToFile(s, sbWhole.ToString()))
        throw new System.IO.IOException("SymbolAsBitsManager: cannot write " + s);
    }

    public bool SaveToFile(string filename, string s)
    {
      System.IO.FileStream fs = null;
      try
      {
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(filename));
        fs = new System.IO.FileStream(filename, System.IO.FileMode.Create);
        if (!fs.CanWrite)
        {
          fs.Close();
          return false;
        }
        // SaveToFile catches any failure and only returns false; Save throws on it.
        System.IO.StreamWriter wr = new System.IO.StreamWriter(fs, Encoding.GetEncoding(1252));
        wr.WriteLine(s);
        wr.Flush();
        wr.Close();
        fs.Close();
        return true;
      }
      catch
      {
        if (fs != null) fs.Close();
        return false;
      }
    }

    private void Load()
    {
      // Get the filename
      string filename = Filename();

      // With no file, an empty file is written first so reading does not fail; at this point
      // m_List is still empty.
      if (!System.IO.File.Exists(filename)) Save();

      // Load the file's content from a disk
      List<string> lines = LoadFromFile(filename);

      // Parse the lines of the file
      for (Int32 i = 0; i < lines.Count; i++)
      {
        string s = lines[i];
        Match m = m_RegexSymbolBits.Match(s);
        if (m.Success)
        {
          string bits = m.Groups["bits"].Value;
          string symbol = m.Groups["symbol"].Value.ToUpper();
          // Lines for words no longer in the network are skipped.
          Node n = m_SemanticNetwork.GetNode(symbol);
          if (n == null)
          {

          continue;
          }
          SymbolAsBits sab = new SymbolAsBits(n, BitsPerSymbol);
          // Stored bits fill the code up to BitsPerSymbol; a shorter line keeps the random rest.
          Array.Copy(StringToBits(bits), sab.Bits, Math.Min(bits.Length, BitsPerSymbol));
          // Throws if the file holds the same symbol twice, because Dictionary.Add rejects
          // duplicate keys.
          m_Dict.Add(n.ToString(), sab);
          m_List.Add(sab);
        }

      }
      this.m_Count = m_List.Count;
    }

    private byte[] StringToBits(string bits)
    {
      Int32 n = bits.Length;
      byte[] result = new byte[n];
      for (Int32 i = 0; i < n; i++)
      {
        char c = bits[i];
        // Any character other than '0' becomes 1, though the regex only lets 0 and 1 through.
        if (c == '0')
          result[i] = 0;
        else
          result[i] = 1;
      }
      return result;
    }

    /// <summary>
    /// Lädt die per Zeilenumbruch getrennte Liste von Parametern 
    /// aus der Datei hierhin
    /// </summary>
    private List<string> LoadFromFile(string filename)
    {
      List<string> lines = new List<string>();
      System.IO.StreamReader reader = null;
      try
      {
        reader = new System.IO.StreamReader(new System.IO.BufferedStream(new System.IO.FileStream(filename, System.IO.FileMode.Open)), Encoding.GetEncoding(1252));
        string line = "";
        while ((line = reader.ReadLine()) != null)
        {
          lines.Add(line.Trim());
        }
      }
      finally
      {
        if (reader != null)
          reader.Close();
      }
      return lines;
    }

    

    #endregion

    public SymbolAsBits Find(string s)
    {
      s = s.Trim().ToUpper();
      if (m_Dict.ContainsKey(s))
        return m_Dict[s];
      return null;
    }

    /// <summary>
    /// Bitwise majority over the query codes; ties go to 1, so an empty list gives all ones.
    /// </summary>
    private byte[] Combine(List<SymbolAsBits> list)
    {
      byte[] result = new byte[BitsPerSymbol];

      Int32 n = list.Count;

      for (Int32 i = 0; i < BitsPerSymbol; i++)
      {
        Int32 counter0 = 0;
        Int32 counter1 = 0;
        for (Int32 j = 0; j < n; j++)
        {
          byte[] current = list[j].Bits;
          if (current[i] == 0) counter0++;
          else counter1++;
        }
        if (counter0 > counter1) result[i] = 0;
        else result[i] = 1;
      }
      return result;
    }

    /// <summary>
    /// Hier wird ein Frage in eine Bitsequqnz verwandelt, und dann bzgl. der
    /// Distanz sortiert
    /// </summary>
    public List<string> SearchByString(List<string> querySymbols, bool bGroupChange)
    {
      List<string> result = new List<string>();

      List<SymbolAsBits> listSymbols = new List<SymbolAsBits>();
      for (Int32 i = 0; i < querySymbols.Count; i++)
      {
        string querySymbol = querySymbols[i];
        // Query words without a code are skipped, so they do not affect the combined code.
        SymbolAsBits sab = Find(querySymbol);
        if (sab != null)
          listSymbols.Add(sab);
      }
      byte[] sabQuery = Combine(listSymbols);
      FillStringList(bGroupChange, result, sabQuery);
      return result;
    }

    public List<string> SearchByBits(string s, bool bGroupChange)
    {
      List<string> result = new List<string>();
      // The input is cut to BitsPerSymbol; a shorter input is compared only over its own length.
      Int32 n = Math.Min(s.Length, BitsPerSymbol);

      byte[] data = new byte[n];

      for (Int32 i = 0; i < n; i++)
      {
        if (s[i] == '1') data[i] = 1;
        else data[i] = 0;
      }
      FillStringList(bGroupChange, result, data);

      return result;
    }

    private void FillStringList(bool bGroupChange, List<string> result, byte[] data)
    {
      List<SymbolAsBitsAndDistance> lst = new List<SymbolAsBitsAndDistance>(m_List.Count);

      for (Int32 i = 0; i < m_List.Count; i++)
      {
        SymbolAsBits b = m_List[i];
        SymbolAsBitsAndDistance sabd = new SymbolAsBitsAndDistance();
        sabd.SymbolAsBits = b;
        sabd.Distance = Distance(data, b.Bits);
        lst.Add(sabd);
      }

      // Sorted by distance ascending; List.Sort is not stable, so symbols at equal distance have
      // no fixed order.
      lst.Sort(cmpSymbolAsBitsAndDistance);

      Int32 lastDistance = 0;
      for (Int32 i = 0; i < lst.Count; i++)
      {
        SymbolAsBitsAndDistance sabd = lst[i];
        Int32 distance = sabd.Distance;

        // An empty line separates groups of equal distance; lastDistance starts at 0, so a group
        // with distance 0 gets no separator in front.
        if (bGroupChange && (distance != lastDistance))
          result.Add("");

        lastDistance = distance;
        result.Add(sabd.ToString());
      }
    }

    private Int32 cmpSymbolAsBitsAndDistance(SymbolAsBitsAndDistance a, SymbolAsBitsAndDistance b)
    {
      return a.Distance.CompareTo(b.Distance);
    }


    private Int32 Distance(byte[] data, byte[] p)
    {
      Int32 distance = 0;
      for (Int32 i = 0; i < data.Length; i++)
      {
        if (data[i] != p[i]) distance++;
      }
      return distance;
    }

    public List<string> Distribution(string s)
    {
      List<string> result = new List<string>();
      s = s.Trim().ToUpper();

      SymbolAsBits sab;
      if (m_Dict.ContainsKey(s)) sab = m_Dict[s];
      else return result;

      Int32[] distributes = new Int32[BitsPerSymbol + 1];

      // Speichere alle Distanzen
      for (Int32 i = 0; i < m_Count; i++)
      {
        Int32 distance = m_List[i].DistanceTo(sab);
        distributes[distance]++;
      }

      // Suche den maximalen Wert
      Int32 max = Int32.MinValue;
      for (Int32 i = 0; i <= BitsPerSymbol; i++)
      {
        Int32 current = distributes[i];
        if (current > max) max = current;
      }

      for (Int32 i = 0; i <= BitsPerSymbol; i++)
      {
        Int32 current = distributes[i];

        Int32 d = (Int32)Math.Round(30.0 * current / max);
        string s1 = string.Format("{0,3:D}", i) + ": " + string.Format("{0,8:D}", current) + " ";
        string s2 = "";
        for (Int32 j = 0; j < d; j++)
        {
          s2 += "*";
        }

        result.Add(s1 + s2);
      }

      return result;
    }


  }
}
