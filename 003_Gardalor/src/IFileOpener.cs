/*
 * Opens files through a link writer and returns an index store, handles and a result.
 */
using System;
using System.Collections.Generic;

internal interface IFileOpener
{
    IArchiveIndexStore OpenFiles(IFileLinkWriter writer, out List<IntPtr> handles, out FileOpenResult result);
}
