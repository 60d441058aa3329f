/*
 * Keeps FileLinks under an IntPtr handle, with set, get and remove.
 */
using System;

internal interface IFileLinkStore
{
    void SetFileLinks(IntPtr handle, FileLinks fileLinks);
    FileLinks GetFileLinks(IntPtr handle);
    void RemoveFileLinks(IntPtr handle);
}
