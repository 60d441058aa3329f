using System;

namespace Gardalor.NewArchive
{
    /// <summary>A recording file whose links were made anew: its header's handle and its links.</summary>
    internal class RepairedFileInfo
    {
        public RepairedFileInfo(IntPtr handle, GeneratedIndex index)
        {
            Handle = handle;
            Index = index;
        }

        public IntPtr Handle { get; }

        public GeneratedIndex Index { get; }
    }
}
