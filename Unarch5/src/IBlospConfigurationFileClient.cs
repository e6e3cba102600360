/*
 * Contract for objects that load from and save to a BlospDatabase.
 */
using Lorrorel;

namespace Unarch5
{
    public interface IBlospConfigurationFileClient
    {
     void Load(BlospDatabase db);
    void Save(BlospDatabase db);
    }
}
