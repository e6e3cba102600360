namespace Lorrorel
{
    /// <summary>
    /// Searchs for key symbols in documents
    /// </summary>
    public class SearchManager
    {
        private ISearchProgressReceiver m_SearchProgressReceiver;
        private SemanticNetwork m_SemanticNetwork;
        private IDocumentList m_DocumentList;
        private IDocumentEvaluator m_DocumentEvaluator;
        private ValuedDocList m_ValuedDocList;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="searchProgressReceiver">where to send the progress of the search</param>
        /// <param name="documentList">where to look for key symbols</param>
        /// <param name="valuedDocList">where to store the searh result</param>
        /// <param name="documentEvaluator">how to evaluate the key symbols</param>
        public SearchManager(ISearchProgressReceiver searchProgressReceiver, IDocumentList documentList, ValuedDocList valuedDocList, IDocumentEvaluator documentEvaluator, SemanticNetwork semanticNetwork)
        {
            m_SearchProgressReceiver = searchProgressReceiver;
            m_DocumentList = documentList;
            m_ValuedDocList = valuedDocList;
            m_DocumentEvaluator = documentEvaluator;
            m_SemanticNetwork = semanticNetwork;
        }

        /// <summary>
        /// Runs the search process
        /// </summary>
        public void Run()
        {
            IDocument document;

            // Get the count of ducuments
            int numberOfDocuments = 0;
            document = m_DocumentList.GetFirstDocument();
            while (document != null)
            {
                numberOfDocuments++;
                document = m_DocumentList.GetNextDocument();
            }
            m_SearchProgressReceiver.SetCountOfDocuments(numberOfDocuments);


            // Evaluate the documents
            int count = 0;
            m_ValuedDocList.Clear();
            // Capacity is set after Clear, so the list never holds more entries than this count.
            m_ValuedDocList.Capacity = numberOfDocuments;
            document = m_DocumentList.GetFirstDocument();
            while (document != null)
            {
                double value = m_DocumentEvaluator.Evaluate(document);
                // Add the document and its value to the list.
                m_ValuedDocList.Add(document, m_DocumentEvaluator.Symbols, value);
                count++;
                m_SearchProgressReceiver.SetIndexOfDocument(count);
                document = m_DocumentList.GetNextDocument();
            }
        }
    }
}
