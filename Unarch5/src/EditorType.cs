/*
 * Enum of four editor kinds: All, Notizen, URLs and Cluster.
 */
namespace Unarch5
{
    public enum EditorType
    {
        All, Notizen, URLs, Cluster
    } // EditorType

}
