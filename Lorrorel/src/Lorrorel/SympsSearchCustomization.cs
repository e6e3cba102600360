/*
 * Runs one search over the given document list. The query is split into symbols, a cloud-matching
 * evaluator with fixed settings is built from the semantic network, and a SearchManager is run
 * with this object as its progress receiver.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lorrorel
{
  /// <summary>
  /// Sucht mit Sympssuche
  /// </summary>
  public class SympsSearchCustomization : ISearchProgressReceiver
  {
    private SemanticNetwork m_SemanticNetwork;
    private IDocumentList m_DocumentList;
    private ValuedDocList m_ValuedDocList;

    private string m_Query;

    public SympsSearchCustomization(SemanticNetwork semanticNetwork, IDocumentList documentlist, ValuedDocList valuedDocList, string query)
    {
      m_SemanticNetwork = semanticNetwork;
      m_DocumentList = documentlist;
      m_ValuedDocList = valuedDocList;

      // Normalised here so query symbols are uppercase; a null query throws.
      m_Query = query.Trim().ToUpper();
    }

    public void Search()
    {
      // Fixed search settings: 10000 iterations and 5 clusters, passed to NewDocumentEvaluator.
      Int32 iterationsCount = 10000;
      Int32 clusterCount = 5;

      List<string> querysymbols = StringUtils.GetQuerySymbols(m_Query);

      EvaluationMethod evaluationMethod = EvaluationMethod.CloudMatching;

      IDocumentEvaluator documentEvaluator = 
        m_SemanticNetwork.NewDocumentEvaluator(querysymbols, clusterCount, iterationsCount, evaluationMethod, true);

      SearchManager searchManager =
        new SearchManager(this, m_DocumentList, m_ValuedDocList, documentEvaluator, m_SemanticNetwork);

      searchManager.Run();
    }

    #region ISearchProgressReceiver Members

    /// <summary>
    /// Progress callbacks are accepted and ignored.
    /// </summary>
    public void SetCountOfDocuments(int count)
    {
    }
    public void SetIndexOfDocument(int idx)
    {
    }
    #endregion
  }
}
