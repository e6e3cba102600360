/*
 * Enumerates keyword strings through a first call, then repeated next calls.
 */
namespace Unarch5
{
    public interface IKeywordProvider
    {
        string GetFirstKeyword();
        string GetNextKeyword();
    }
}
