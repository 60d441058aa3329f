/*
 * Status values for the local server as shown in the UI.
 */
namespace DordeTec
{
    internal enum UiServerStatus
    { RunningAndCorrect, Corrupted, RunningAndHasIssue, Undefined }
}
