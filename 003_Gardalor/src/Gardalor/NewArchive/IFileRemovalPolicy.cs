/*
 * Decides whether a file candidate may be removed or its space reclaimed.
 */
namespace Gardalor.NewArchive
{
    internal interface IFileRemovalPolicy
    {
        bool CanRemove(FileCandidate candidate);
        bool IsReclaimable(FileCandidate candidate);
    }
}
