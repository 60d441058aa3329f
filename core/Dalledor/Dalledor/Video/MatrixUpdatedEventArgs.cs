using System;

namespace Dalledor.Video
{
    /// <summary>A new image came at the given time.</summary>
    public class MatrixUpdatedEventArgs : EventArgs
    {
        public MatrixUpdatedEventArgs(DateTime timeStamp)
        {
            TimeStamp = timeStamp;
        }

        public DateTime TimeStamp { get; }
    }
}
