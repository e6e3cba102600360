using System;
using System.Collections.Generic;

namespace Lorrorel
{
  /// <summary>
  /// Ranks a document by how near its words lie to a fixed list of input symbols. Every symbol
  /// reachable from an input symbol is expanded once in the constructor, so each Evaluate call only
  /// does table lookups.
  /// </summary>
  public class DocumentEvaluator : IDocumentEvaluator // class DocumentEvaluator
  {

    private SemanticNetwork m_SemanticNetwork;
    public DistanceManager DistanceManager;
    private SemanticDistanceByEdgeNumber m_SemanticDistanceByEdgeNumber;
    private List<string> m_inputSymbols;
    private int m_depth;
    private int m_maxCount;
    private int m_CountOfInputSymbols;
    private EvaluationMethod m_EvaluationMethod;
    private List<string> m_AssociatedSymbols = new List<string>();
    private Dictionary<string, EvaluationVector> m_SymbolsToVectors = new Dictionary<string, EvaluationVector>(); // The index is a string. Multiple entries for the same string are overriden.
    private List<int> m_DistanceTable; // contains the semantic distances between the C symbols of the input document.
    private int m_DistanceTableEntryMax; // is the max value of the m_DistanceTable. I same cases we should start the calculations with this max value in the n-dimensional Manhattan-distance calculations, rather then with the theoretically possible worst value.
    private delegate double EvaluationFunction(EvaluationVector vector);
    private bool m_FullTextSearch;
    private string m_Symbols;
    private EvaluationFunction m_EvaluationFunction;

    public string Symbols
    {
      get { return m_Symbols; }
    }

    public DocumentEvaluator(SemanticNetwork semanticNetwork, List<string> inputSymbols, int depth, int maxCount, EvaluationMethod evaluationMethod, bool fullTextSearch)
    {
      m_SemanticNetwork = semanticNetwork;
      m_SemanticDistanceByEdgeNumber = new SemanticDistanceByEdgeNumber(m_SemanticNetwork);
      m_inputSymbols = inputSymbols;
      m_CountOfInputSymbols = inputSymbols.Count;
      m_depth = depth;
      m_maxCount = maxCount;
      m_EvaluationMethod = evaluationMethod;
      m_FullTextSearch = fullTextSearch;
      // Expansion must run before the distance table, because it can raise m_depth-like bounds per
      // symbol and fills m_SymbolsToVectors that Evaluate relies on.
      GetDistances(m_AssociatedSymbols);
      // Only the pairwise methods need the input-to-input distance table; Sum and SquareSum score
      // each dimension on its own.
      if (m_EvaluationMethod == EvaluationMethod.Lorrorel || m_EvaluationMethod == EvaluationMethod.EdgeSum || m_EvaluationMethod == EvaluationMethod.CloudMatching)
      {
        InitDistanceTable();
        InitDistances();
      }
      if (m_EvaluationMethod == EvaluationMethod.Sum)
        m_EvaluationFunction = EvaluateSum;
      else if (m_EvaluationMethod == EvaluationMethod.SquareSum)
        m_EvaluationFunction = EvaluateSquareSum;
      else if (m_EvaluationMethod == EvaluationMethod.Lorrorel)
        m_EvaluationFunction = EvaluateLorrorel;
      else if (m_EvaluationMethod == EvaluationMethod.EdgeSum)
        m_EvaluationFunction = EvaluateLorrorel;
      else if (m_EvaluationMethod == EvaluationMethod.CloudMatching)
        m_EvaluationFunction = EvaluateLorrorel;
      else
        throw new Exception("DocumentEvaluator: Unexpected evaluation method");
    }


    public List<string> AssociatedSymbols
    {
      get { return m_AssociatedSymbols; }
    }


    public Double Evaluate(IDocument document)
    {
      // A fresh vector per call; MergeMinima lowers each dimension towards the closest matching
      // word, starting from a value based on m_depth.
      EvaluationVector minDistanceVector = new EvaluationVector(m_inputSymbols.Count, m_depth);
      DistanceVectorForDocument(document, minDistanceVector);

      // Kept so the caller can show which symbols produced the score of the last evaluated
      // document.
      m_Symbols = minDistanceVector.ToString();


      return m_EvaluationFunction(minDistanceVector);
    }

    public double EvaluateSum(EvaluationVector vector)
    {
      double sum = 0;
      for (int i = 0; i < vector.Count; i++)
        sum += vector.DistanceList[i];
      return sum;
    }
    public double EvaluateSquareSum(EvaluationVector vector)
    {
      double sum = 0;
      for (int i = 0; i < vector.Count; i++)
      {
        int value = vector.DistanceList[i];
        sum += value * value;
      }
      return sum;
    }
    /// <summary>
    /// For each pair of input symbols, blends their two distances: the closer the pair is
    /// semantically, the more the smaller distance counts. With max 4, pair distance 1 and
    /// distances 2 and 6: w = 0.25, score 2*0.75 + 6*0.25 = 3.
    /// </summary>
    public double EvaluateLorrorel(EvaluationVector vector)
    {
      double sum = 0;
      int count = 0;
      // With a max of 0 or 1 the weight would give no blend or divide by zero, so plain summing is
      // used.
      if (m_DistanceTableEntryMax <= 1)
        return EvaluateSum(vector);
      double weight = 1.0 / m_DistanceTableEntryMax;
      // The pair loop must walk i<j in the same order as InitDistanceTable, since count indexes
      // that flat table.
      for (int i = 0; i < m_CountOfInputSymbols; i++)
        for (int j = i + 1; j < m_CountOfInputSymbols; j++)
        {
          double semanticDistance = m_DistanceTable[count]; // szemantikus tavolsag a char_set[i] es a char_set[j] karakterek skzott
          int distance1 = vector.DistanceList[i];//  mindig a char-set[i] karakter azon karakterére vonatkozik, a ami k kzt a dokumentumhoz tartoz legkisebb szemantikus tvolsag ltrejtt, s amelyik szavazott arra, hogy a legkisebb szemantikus tvolsg a knyvhz tartozik.
          int distance2 = vector.DistanceList[j];// mindig a char_set[j] karakter azon karakterére vonatkozik, a ami k kzt a dokumentumhoz tartoz legkisebb szemantikus tvolsag ltrejtt, s amelyik szavazott arra, hogy a legkisebb szemantikus tvolsg a knyvhz tartozik.
          double semanticAdjustedDistance = semanticDistance * weight; // < 1.0
          double lesser = Math.Min(distance1, distance2);
          double bigger = Math.Max(distance1, distance2);
          sum += lesser * (1.0 - semanticAdjustedDistance) + bigger * semanticAdjustedDistance;
          count++;
        }
      return sum;
    }
    int SemanticDistance(string symbol1, string symbol2)
    {
      if (m_EvaluationMethod == EvaluationMethod.Sum || m_EvaluationMethod == EvaluationMethod.SquareSum || m_EvaluationMethod == EvaluationMethod.Lorrorel)
        return m_SemanticNetwork.SemanticDistance(symbol1, symbol2);
      else if (m_EvaluationMethod == EvaluationMethod.EdgeSum)
        return m_SemanticDistanceByEdgeNumber.SemanticDistance(symbol1, symbol2);
      else if (m_EvaluationMethod == EvaluationMethod.CloudMatching)
        return m_SemanticNetwork.SemanticDistanceByCloudMatching(symbol1, symbol2, m_maxCount, m_depth);
      else
        throw new Exception("Unexpected evaluation method");
    }

    /// <summary>
    /// Builds the upper triangle of pairwise distances flattened row by row; n symbols give
    /// n*(n-1)/2 entries.
    /// </summary>
    void InitDistanceTable()
      //
      // Szemantikus tvolsgok kiszmtsa az input char_set karakterei skzt. 
      //
    {
      m_DistanceTable = new List<int>(m_CountOfInputSymbols * m_CountOfInputSymbols);
      m_DistanceTableEntryMax = 0;
      int dist;
      for (int i = 0; i < m_CountOfInputSymbols; i++)
        for (int j = i + 1; j < m_CountOfInputSymbols; j++)
        {
          dist = SemanticDistance(m_inputSymbols[i], m_inputSymbols[j]);
          // A negative result means no path was found; it is capped to m_depth so it still counts
          // as far.
          if (dist < 0)
            dist = m_depth;
          m_DistanceTable.Add(dist);
          if (dist > m_DistanceTableEntryMax)
            m_DistanceTableEntryMax = dist;
        }
    }

    void InitDistances()
    {
      int count = 0;
      DistanceManager = new DistanceManager(m_DistanceTableEntryMax);
      for (int i = 0; i < m_CountOfInputSymbols; i++)
        for (int j = 0; j < m_CountOfInputSymbols; j++)
        {
          // Only i<j pairs are read, matching the flat order of m_DistanceTable.
          if (i < j)
          {
            int semanticDistance = m_DistanceTable[count];
            DistanceManager.Add(m_inputSymbols[i], m_inputSymbols[j], semanticDistance);
            ++count;
          }
        }

    }
    public int MaxMark(List<Node> list)
    {
      if (list.Count == 0)
        return 0;
      int maxMark = list[0].Mark;
      for (int i = 1; i < list.Count; i++)
        if (list[i].Mark > maxMark)
          maxMark = list[i].Mark;
      return maxMark;
    }
    /// <summary>
    /// For every input symbol i, records in each reached symbol's vector the mark (distance) at
    /// dimension i. A symbol reached from several inputs shares one vector.
    /// </summary>
    public void GetDistances(List<string> extendedSymbols)
    {
      // The extendedSymbols value will contain the new symbols got as a result of expanding the symbols of the input document.
      List<Node> list;
      int depth = m_depth;
      for (int i = 0; i < m_inputSymbols.Count; i++)
      {
        string symbol = m_inputSymbols[i];
        if (m_EvaluationMethod != EvaluationMethod.EdgeSum)
        {
          RandomWalk rw = new RandomWalk(m_SemanticNetwork);
          list = rw.GetCircle_RW_SelfAvoiding(m_SemanticNetwork.AddSymbol(symbol), m_maxCount, depth, false);
          int maxMark = MaxMark(list);
          // Later random walks use the grown depth, so the order of input symbols can change the
          // result.
          if (maxMark > depth)
            depth = maxMark; // The depth is extended for the rest of runs.
        }
        else
          list = m_SemanticDistanceByEdgeNumber.Circle(symbol, depth);
        foreach (Node node in list)
        {

          string symbolCandidate = node.ToString();
          EvaluationVector vector;
          if (!m_SymbolsToVectors.TryGetValue(symbolCandidate, out vector))
          {
            // Vectors made earlier keep the smaller depth they were created with.
            vector = new EvaluationVector(m_inputSymbols.Count, depth);
            m_SymbolsToVectors[symbolCandidate] = vector;
            extendedSymbols.Add(symbolCandidate);
          }
          vector.DistanceList[i] = node.Mark;
          vector.Symbols[i] = node.ToString();
        }
      }
    }



    public void DistanceVectorForDocument(IDocument theDocument, EvaluationVector result)
    {
      // n-ing vector: dim 0 = dist. of symbol 0, dim 1 = dist. of symbol 1 ...

      string symbol = theDocument.GetFirstSymbol();
      // The empty string marks the end of a document's symbols, so an empty word also stops the
      // loop.
      while (symbol != "")
      {
        // Keys are compared upper-case, so symbols in the network are expected in upper case.
        symbol = symbol.ToUpper();
        EvaluationVector vector;
        if (!m_SymbolsToVectors.TryGetValue(symbol, out vector))
        {
          if (m_FullTextSearch)
          {
            // Takes the first input symbol contained in the word that has a vector; a word
            // matching several inputs counts only for one.
            vector = null;
            for (int i = 0; i < m_CountOfInputSymbols; i++)
            {
              string inputSymbol = m_inputSymbols[i];
              if (symbol.Contains(inputSymbol))
              {
                if (m_SymbolsToVectors.TryGetValue(inputSymbol, out vector))
                  break;
              }
            }
          }
        }
        if (vector != null)
          result.MergeMinima(vector);
        symbol = theDocument.GetNextSymbol();
      }
    }

  } // class DocumentEvaluator
} // namespace Lorrorel
