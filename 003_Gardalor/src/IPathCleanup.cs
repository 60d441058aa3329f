/// <summary>
/// Deletes a directory or cleans its contents.
/// </summary>
internal interface IPathCleanup
{
    void DeleteDirectory(string path);
    void CleanDirectory(string path);
}
