/*
 * Builds a semantic network from the configured cluster files and splits the query into
 * upper-case, whitespace-separated symbols. It then creates a document evaluator from those
 * symbols and runs a SearchManager over the document list, the valued list, the evaluator and the
 * network. The class passes itself to SearchManager as the progress receiver, but both progress
 * callbacks ignore their values. Each Search call builds a new network and reloads every cluster
 * file.
 */
using System;
using System.Collections.Generic;
using Lorrorel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Unarch5
{
    public class FilenameSearchCustomization : ISearchProgressReceiver
    {
        IDocumentList m_DocumentList = null;
        ValuedDocList m_ValuedDocList = null;
        string m_Query = null;

        public FilenameSearchCustomization(IDocumentList documentlist, ValuedDocList valuedDocList, string query)
        {
            this.m_DocumentList = documentlist;
            this.m_ValuedDocList = valuedDocList;
            // The query is stored trimmed and upper-cased, and a null query throws here.
            this.m_Query = query.Trim().ToUpper();
        }

        public void Search()
        {
            int anzDocuments = 10000;
            int valence = 5;

            SemanticNetwork semanticNetwork = new SemanticNetwork(Configuration.encoding);
            LoadClusterFiles(semanticNetwork);

            List<string> querySymbols = GetQuerySymbols(m_Query);
            EvaluationMethod eval = EvaluationMethod.Lorrorel;
            IDocumentEvaluator docEvaluator = semanticNetwork.NewDocumentEvaluator(querySymbols, valence, anzDocuments, eval, true);

            SearchManager searchManager = new SearchManager(this, m_DocumentList, m_ValuedDocList, docEvaluator, semanticNetwork);

            searchManager.Run();
        }

        private void LoadClusterFiles(SemanticNetwork sn)
        {
            Configuration conf = Configuration.GetInstance();
            List<string> clusterFiles = conf.ActiveClusterFiles;
            foreach (string clusterFile in clusterFiles)
            {
                // A file that fails to load is skipped without any report, so the other files
                // still load and the search can run on a partial or empty network.
                try
                {
                    sn.LoadFromFile(clusterFile);
                }
                catch
                {
                }
            }
        }

        private List<string> GetQuerySymbols(string s)
        {
            List<string> querySymbols = new List<string>();

            s = s.ToUpper();
            // The pattern matches runs of non-whitespace characters. For example, "  foo  bar "
            // gives ["FOO", "BAR"], and a blank query gives an empty list.
            Regex regex = new Regex(@"[^\s]+");
            MatchCollection mc = regex.Matches(s);
            foreach (Match m in mc)
            {
                string queryValue = m.ToString();
                querySymbols.Add(queryValue);
            }

            return querySymbols;
        }

        /// <summary>
        /// Progress from SearchManager is discarded.
        /// </summary>
        public void SetCountOfDocuments(int count)
        {
        }

        public void SetIndexOfDocument(int idx)
        {
        }
    }
}
