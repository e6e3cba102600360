/*
 * Declares first/next iteration over the documents of a list.
 */
namespace Lorrorel
{
    public interface IDocumentList
    {
        IDocument GetFirstDocument();

        IDocument GetNextDocument();
    }
}
