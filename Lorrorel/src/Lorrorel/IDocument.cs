/*
 * Declares first/next iteration over a document's string symbols.
 */
namespace Lorrorel
{
    public interface IDocument
    {
        string GetFirstSymbol();
        string GetNextSymbol();
    }
}
