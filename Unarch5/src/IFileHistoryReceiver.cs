/*
 * Single-method contract for receiving a filename to add to history.
 */
namespace Unarch5
{
    public interface IFileHistoryReceiver  
    {
        void AddFileToHistory(string filename);
    }
}
