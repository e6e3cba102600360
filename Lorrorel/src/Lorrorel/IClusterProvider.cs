/*
 * Declares first/next iteration over clusters, each a list of strings.
 */
using System.Collections.Generic;

namespace Lorrorel
{
    public interface IClusterProvider
    {
        List<string> GetFirstCluster();
        List<string> GetNextCluster();
    }
}
