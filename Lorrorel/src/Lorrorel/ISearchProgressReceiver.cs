namespace Lorrorel
{
    /// <summary>
    /// Provides methods for reporting the progress of a search operation.
    /// </summary>
    public interface ISearchProgressReceiver
    {
        /// <summary>
        /// Gives the total document count before per-document indices are reported.
        /// </summary>
        void SetCountOfDocuments(int count);

        void SetIndexOfDocument(int idx);
    }
}
