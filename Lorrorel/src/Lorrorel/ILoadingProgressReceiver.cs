using System;

namespace Lorrorel
{
    /// <summary>
    /// Defines methods for reporting the progress of loading an index.
    /// </summary>
    public interface ILoadingProgressReceiver
    {
        /// <summary>
        /// Reports the progress of loading an index
        /// </summary>
        /// <param name="item">current item</param>
        /// <param name="percent">percentage done</param>
        void Progress(string item, int percent);
    }
}
