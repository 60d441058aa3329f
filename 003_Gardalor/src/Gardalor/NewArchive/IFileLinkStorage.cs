/*
 * Writes, reads and removes file links, each addressed by a native handle passed as an IntPtr.
 */
using Gardalor.NativeArchive3;
using System;

namespace Gardalor.NewArchive
{
    internal interface IFileLinkStorage
    {
        void WriteFileLink(IntPtr handle, FileLink link);

        FileLink ReadFileLink(IntPtr handle);

        void RemoveFileLink(IntPtr handle);
    }
}
