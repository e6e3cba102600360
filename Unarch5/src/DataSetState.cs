/*
 * Three states a data set can be in: browsing, editing, inserting.
 */
namespace Unarch5
{
    public enum DataSetState
    {
        dsBrowsing,
        dsEditing,
        dsInsert
    }
}
